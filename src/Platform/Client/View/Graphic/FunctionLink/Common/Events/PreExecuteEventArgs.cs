using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Events
{
    /// <summary>
    /// Carries the command source that Function Link is about to execute.
    /// </summary>
    public class PreExecuteEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the PreExecuteEventArgs class.
        /// </summary>
        /// <param name="commandSource">The element the command is executed on.</param>
        public PreExecuteEventArgs(UIElement commandSource)
        {
            // May be null: FunctionLinkControl passes OriginalSource as UIElement, which is null
            // for a source that is not a UIElement.
            this.CommandSource = commandSource;
        }

        /// <summary>
        /// Gets the element the command is executed on.
        /// </summary>
        public UIElement CommandSource { get; private set; }
    }
}
