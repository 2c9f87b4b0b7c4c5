using System.Collections.ObjectModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink
{
    /// <summary>
    /// The functions linked to a graphic file.
    /// </summary>
    public class GraphicFileCommandSourceCollection : Collection<GraphicFileCommandSource>
    {
    }
}
