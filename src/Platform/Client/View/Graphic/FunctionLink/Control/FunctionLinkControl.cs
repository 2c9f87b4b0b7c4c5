using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Events;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control
{
    /// <summary>
    /// The Function Link control of a graphic page: it holds the page's linked functions and reports each one it starts.
    /// </summary>
    public class FunctionLinkControl : FrameworkElement, IDisposable
    {
        private Panel graphicPage;

        /// <summary>
        /// Initializes a new instance of the FunctionLinkControl class.
        /// </summary>
        public FunctionLinkControl()
        {
            this.GraphicFileCommandSources = new GraphicFileCommandSourceCollection();
        }

        /// <summary>
        /// Raised when Function Link starts execution of a command source.
        /// </summary>
        public event EventHandler<PreExecuteEventArgs> PreExecuteEvent;

        /// <summary>
        /// Gets the functions linked to the graphic file itself.
        /// </summary>
        public GraphicFileCommandSourceCollection GraphicFileCommandSources { get; private set; }

        /// <summary>
        /// Gets the page's Function Link command sources, then the collection of the functions linked to the graphic file, as one item.
        /// </summary>
        /// <param name="graphicPage">Graphic file.</param>
        /// <returns>The command sources.</returns>
        public IList GetCommandSources(Panel graphicPage)
        {
            ArrayList commandSources = new ArrayList();
            // Only direct children are scanned; a command source inside a nested panel is not
            // found.
            foreach (UIElement element in graphicPage.Children)
            {
                ICommandSource commandSource = element as ICommandSource;
                // An element with no Command, or with another command, is skipped.
                if (commandSource != null && commandSource.Command is FunctionLinkCommand)
                {
                    commandSources.Add(element);
                }
            }

            // The collection goes in as one item, not its contents, so the list always ends with
            // it, even when it is empty. Example: two linked buttons give three items.
            commandSources.Add(this.GraphicFileCommandSources);
            return commandSources;
        }

        /// <summary>
        /// Binds the control to the graphic page, outside design mode.
        /// </summary>
        /// <param name="graphicPage">Graphic file.</param>
        public void BindFunctionLink(Panel graphicPage)
        {
            // In design mode the page is not kept, so no handler is added and Dispose does
            // nothing.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.graphicPage = graphicPage;
                // Added without handledEventsToo, so an Executed event marked handled below the
                // page never reaches OnExecuted. Each call adds one more handler, so bind once per
                // page.
                this.graphicPage.AddHandler(CommandManager.ExecutedEvent, new ExecutedRoutedEventHandler(this.OnExecuted));
            }
        }

        /// <summary>
        /// Lets the graphic page go.
        /// </summary>
        public void Dispose()
        {
            if (this.graphicPage != null)
            {
                // A new delegate removes the one added before, since delegates compare by target
                // and method.
                this.graphicPage.RemoveHandler(CommandManager.ExecutedEvent, new ExecutedRoutedEventHandler(this.OnExecuted));
                this.graphicPage = null;
            }
        }

        private void OnExecuted(object sender, ExecutedRoutedEventArgs args)
        {
            // ExecutedEvent bubbles for every routed command, so other commands are filtered out
            // here.
            if (args.Command is FunctionLinkCommand && this.PreExecuteEvent != null)
            {
                // A source that is not a UIElement gives subscribers a null CommandSource.
                this.PreExecuteEvent(this, new PreExecuteEventArgs(args.OriginalSource as UIElement));
            }
        }
    }
}
