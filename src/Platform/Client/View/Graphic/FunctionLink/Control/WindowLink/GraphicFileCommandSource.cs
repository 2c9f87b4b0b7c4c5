using System.Windows;
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink
{
    /// <summary>
    /// A function linked to the graphic file itself.
    /// </summary>
    public class GraphicFileCommandSource : DependencyObject, ICommandSource
    {
        /// <summary>
        /// Gets or sets the command to execute.
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// Gets or sets the parameter of the command.
        /// </summary>
        public object CommandParameter { get; set; }

        /// <summary>
        /// Gets or sets the element the command is executed on.
        /// </summary>
        public IInputElement CommandTarget { get; set; }

        /// <summary>
        /// Gets or sets the order among the functions of the same timing.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets when the function runs.
        /// </summary>
        public ExecuteTiming ExecuteTiming { get; set; }
    }
}
