/*
 * Runs the function-link commands stored on a graphic page at two points. When the graphic engine
 * reports a file loaded, StartWindow commands run; when it reports the file unloading, CloseWindow
 * commands run. Between those two events the page and its FunctionLinkControl are kept in fields,
 * and two flags make each handler act only once per load/unload cycle. Each run takes the page's
 * GraphicFileCommandSourceCollection, orders it by Position and executes the matching commands.
 * While a page is loaded, the control's pre-execute notifications are passed on to descendant work
 * items through PreExecuteEvent.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Utility;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Events;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Common.WorkItems;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Runtime.WorkItems
{
    /// <summary>
    /// Represents the primary workitem in the FunctionLink Product Engine module for Runtime.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class FunctionLinkRuntimeWorkItem : FunctionLinkWorkItem
    {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the FunctionLinkRuntimeWorkItem class.
        /// </summary>
        public FunctionLinkRuntimeWorkItem()
            : base()
        {
        }

        #endregion Constructors and Destructor

        #region Event Handlers

        #region EventSinks

        /// <summary>
        /// Called when the graphic file is loaded.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">The data associated with the event.</param>
        [EventSubscription("GraphicEngine/GraphicFileLoaded", Thread = ThreadOption.UserInterface)]
        public void OnGraphicFileLoaded(object sender, ContainerEventArgs args)
        {
            // Repeated loaded events are ignored until an unloading event clears this flag. The
            // flag is set even when no control is found, so such a page is not checked again.
            if (!this.loaded)
            {
                this.loaded = true;
                // Clearing unLoaded lets the next unloading event run the CloseWindow commands.
                this.unLoaded = false;

                Logger.Instance.Trace("FunctionLinkRuntimeWorkItem.OnGraphicFileLoaded(object, ContainerEventArgs) - Entry");
                DateTime startTime = Logger.DebugStartTime("FunctionLinkRuntimeWorkItem.OnGraphicFileLoaded", "Begin executing Start Window Linked Functions");

                // The root canvas is kept so the unload handler can reach the same command
                // sources.
                this.graphicPage = args.RootCanvas;
                this.control = this.GetFunctionLinkControl(this.graphicPage);
                // If the page has no control, nothing is bound or executed, and unload only clears
                // the fields.
                if (this.control != null)
                {
                    DesignerProperties.SetIsInDesignMode(this.control, false);

                    // The control is loaded and bound, and the handler attached, before
                    // StartWindow commands run, so those commands already raise PreExecuteEvent.
                    this.LoadFunctionLinkControl(this.graphicPage, this.control);
                    this.control.PreExecuteEvent += new EventHandler<PreExecuteEventArgs>(this.OnPreExecuteEvent);
                    
                    this.ExecuteGraphicFileCommands(this.control, this.graphicPage, ExecuteTiming.StartWindow);
                }

                Logger.DebugEndTime(startTime, "FunctionLinkRuntimeWorkItem.OnGraphicFileLoaded", "End executing Start Window Linked Functions");
                Logger.Instance.Trace("FunctionLinkRuntimeWorkItem.OnGraphicFileLoaded(object, ContainerEventArgs) - Exit");
            }
        }

        /// <summary>
        /// Called when the graphic file is about to unload.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">The data associated with the event.</param>
        [EventSubscription("GraphicEngine/GraphicFileUnloading", Thread = ThreadOption.UserInterface)]
        public void OnGraphicFileUnLoaded(object sender, EventArgs args)
        {
            // unLoaded starts true, so an unloading event that comes before any load, or a second
            // one in a row, does nothing.
            if (!this.unLoaded)
            {
                this.loaded = false;
                this.unLoaded = true;
                Logger.Instance.Trace("FunctionLinkRuntimeWorkItem.OnGraphicFileUnLoaded(object, EventArgs) - Entry");
                DateTime startTime = Logger.DebugStartTime("FunctionLinkRuntimeWorkItem.OnGraphicFileUnLoaded", "Begin executing Exit Window Linked Functions");

                if (this.graphicPage != null && this.control != null)
                {
                    // CloseWindow commands run while the handler is still attached and before
                    // Dispose, so they still raise PreExecuteEvent against a live control.
                    this.ExecuteGraphicFileCommands(this.control, this.graphicPage, ExecuteTiming.CloseWindow);

                    // A new delegate over the same method and target is equal to the one added on
                    // load, so this removes that subscription.
                    this.control.PreExecuteEvent -= new EventHandler<PreExecuteEventArgs>(this.OnPreExecuteEvent);
                    this.control.Dispose();
                }

                // The fields are cleared even when no control was found, so the next load starts
                // fresh.
                this.control = null;
                this.graphicPage = null;

                Logger.DebugEndTime(startTime, "FunctionLinkRuntimeWorkItem.OnGraphicFileUnLoaded", "End executing Exit Window Linked Functions");
                Logger.Instance.Trace("FunctionLinkRuntimeWorkItem.OnGraphicFileUnLoaded(object, EventArgs) - Exit");
            }
        }

        #endregion EventSinks

        #endregion Event Handlers

        #region Methods

        /// <summary>
        /// Orders command sources by ascending Position and serves as the Array.Sort comparison.
        /// For positions 2 and 5 it returns -1; for equal positions it returns 0.
        /// </summary>
        private static int CompareGraphicFileCommandSourcePosition(GraphicFileCommandSource left, GraphicFileCommandSource right)
        {
            int ret = 0;
            if (left.Position == right.Position)
            {
                ret = 0;
            }
            else if (left.Position < right.Position)
            {
                ret = -1;
            }
            else
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// Executes, in Position order, each command source whose timing matches, whose parameter
        /// is a FunctionLinkControlCommandParameter, whose command is a FunctionLinkCommand and
        /// which has a target set. Any other source is skipped without notice.
        /// </summary>
        private void ExecuteGraphicFileCommands(FunctionLinkControl control, Panel graphicPage, ExecuteTiming timing)
        {
            Logger.Instance.Trace("FunctionLinkRuntimeWorkItem.ExecuteGraphicFileCommands(FunctionLinkControl, Panel, ExecuteTiming) - Entry");

            GraphicFileCommandSourceCollection oGraphicFileCollection = this.GetGraphicFileCollection(control, graphicPage);

            if (oGraphicFileCollection != null && oGraphicFileCollection.Count > 0)
            {
                // Sorting a copied array leaves the collection's own order unchanged. Array.Sort
                // is not stable, so sources that share a Position run in no guaranteed order.
                GraphicFileCommandSource[] list = new GraphicFileCommandSource[oGraphicFileCollection.Count];
                oGraphicFileCollection.CopyTo(list, 0);
                Array.Sort<GraphicFileCommandSource>(list, CompareGraphicFileCommandSourcePosition);

                foreach (GraphicFileCommandSource gfCmdSource in list)
                {
                    // The timing filter lets the same method serve both load (StartWindow) and
                    // unload (CloseWindow).
                    if (gfCmdSource.ExecuteTiming == timing && gfCmdSource.CommandParameter is FunctionLinkControlCommandParameter)
                    {
                        FunctionLinkCommand command = gfCmdSource.Command as FunctionLinkCommand;
                        if (command != null)
                        {
                            // A command with no target is skipped instead of being executed
                            // against null.
                            if (gfCmdSource.CommandTarget != null)
                            {
                                command.Execute(gfCmdSource.CommandParameter, gfCmdSource.CommandTarget);
                            }
                        }
                    }
                }
            }

            Logger.Instance.Trace("FunctionLinkRuntimeWorkItem.ExecuteGraphicFileCommands(FunctionLinkControl, Panel, ExecuteTiming) - Exit");
        }

        /// <summary>
        /// Returns the first GraphicFileCommandSourceCollection among the control's command sources
        /// for this page, or null if there is none. Callers check for both null and an empty
        /// collection.
        /// </summary>
        private GraphicFileCommandSourceCollection GetGraphicFileCollection(FunctionLinkControl control, Panel graphicPage)
        {
            var commandSources = control.GetCommandSources(graphicPage);

            object foundItem = null;

            foreach (object item in commandSources)
            {
                if (item is GraphicFileCommandSourceCollection)
                {
                    foundItem = item;
                    break;
                }
            }

            return foundItem as GraphicFileCommandSourceCollection;
        }

        /// <summary>
        /// Loads the FunctionLink Control.
        /// </summary>
        /// <param name="graphicPage">Graphic file.</param>
        /// <param name="control">The FunctionLink control to use</param>
        protected override void LoadFunctionLinkControl(Panel graphicPage, FunctionLinkControl control)
        {
            // The base class loads the control first. Debug flags are then set on the command
            // sources, so they are in place before BindFunctionLink runs.
            base.LoadFunctionLinkControl(graphicPage, control);

            if (Welbetor.IA.iPCS.Platform.View.Graphic.Common.DebuggerProperties.DebuggerProperties.GetIsInDebugMode(graphicPage))
            {
                UpdateWindowLinkDebugModeSettings(graphicPage, control);
            }

            control.BindFunctionLink(graphicPage);
        }

        /// <summary>
        /// Marks every command source in the page's collection as in debug mode. It is called only
        /// when the page itself is in debug mode.
        /// </summary>
        private void UpdateWindowLinkDebugModeSettings(Panel graphicPage, FunctionLinkControl control)
        {
            GraphicFileCommandSourceCollection oGraphicFileCollection = this.GetGraphicFileCollection(control, graphicPage);

            if (oGraphicFileCollection != null && oGraphicFileCollection.Count > 0)
            {
                foreach (GraphicFileCommandSource gfCmdSource in oGraphicFileCollection)
                {
                    Welbetor.IA.iPCS.Platform.View.Graphic.Common.DebuggerProperties.DebuggerProperties.SetIsInDebugMode(
                        gfCmdSource, 
                        true 
                    );
                }
            }
        }

        /// <summary>
        /// Raised when Function Link starts execution of a command source in runtime environment.
        /// </summary>
        [EventPublication(FunctionLinkRuntimeModuleConstants.PreExecuteEvent, PublicationScope.Descendants)]
        public event EventHandler<DataEventArgs<UIElement>> PreExecuteEvent;

        /// <summary>
        /// Called when the function link control is about execute a command source.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">The data associated with the event.</param>
        public void OnPreExecuteEvent(object sender, PreExecuteEventArgs args)
        {
            // With no subscribers the notification is dropped. Otherwise the original sender is
            // passed on, and descendants receive only the command source, wrapped as a UIElement.
            if (this.PreExecuteEvent != null)
            {
                this.PreExecuteEvent(sender, new DataEventArgs<UIElement>(args.CommandSource));
            }
        }

        #endregion Methods

        #region Fields

        /// <summary>
        /// Root canvas of the currently loaded graphic file; null outside a load/unload cycle.
        /// </summary>
        private Panel graphicPage;

        /// <summary>
        /// Control found on graphicPage at load. It is disposed and cleared on unload.
        /// </summary>
        private FunctionLinkControl control;

        /// <summary>
        /// True from a handled load until the next handled unload.
        /// </summary>
        private bool loaded = false;

        /// <summary>
        /// Starts true, so unload work is skipped until a load has been handled.
        /// </summary>
        private bool unLoaded = true;

        #endregion Fields
    }
}
