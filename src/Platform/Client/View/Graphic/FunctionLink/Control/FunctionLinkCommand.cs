using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control
{
    /// <summary>
    /// The command of Function Link: its execution bubbles from the target up to the graphic page.
    /// </summary>
    public class FunctionLinkCommand : RoutedCommand
    {
    }
}
