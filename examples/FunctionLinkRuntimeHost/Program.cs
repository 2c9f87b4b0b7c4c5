// Example host: does the graphic client's part (its CAB shell and its graphic engine) to load the
// FunctionLink runtime module, then open and close one graphic page with three linked functions.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Utility;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Runtime;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Runtime.WorkItems;

namespace FunctionLinkRuntimeHost
{
    /// <summary>
    /// Loads the module, then opens and closes one graphic page.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Prints the Start Window functions in Position order, then the Close Window one.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            WorkItem root = new WorkItem();
            // AddNew joins the engine's events to the broker, so Open and Close only work on an
            // engine added this way; on an engine built with new the events stay null. Its Global
            // topics fire from the root down to every work item.
            GraphicEngineWorkItem engine = root.WorkItems.AddNew<GraphicEngineWorkItem>();
            new FunctionLinkRuntimeModuleInit(root).Load();
            // The printer is added before Open because subscriptions are read when AddNew joins a
            // work item. First throws if Load added no FunctionLinkRuntimeWorkItem.
            root.WorkItems.OfType<FunctionLinkRuntimeWorkItem>().First().WorkItems.AddNew<PrinterWorkItem>();

            Canvas page = new Canvas();
            FunctionLinkControl control = new FunctionLinkControl();
            // The control must be a direct child of the page, since the module looks for it only
            // among the page's children.
            page.Children.Add(control);
            // Inserted as Position 2, then 1, then 3, so insertion order differs from Position
            // order.
            AddFunction(page, control, "SecondStartWindow", 2, ExecuteTiming.StartWindow);
            AddFunction(page, control, "FirstStartWindow", 1, ExecuteTiming.StartWindow);
            AddFunction(page, control, "CloseWindow", 3, ExecuteTiming.CloseWindow);

            engine.Open(page);
            engine.Close();
        }

        private static void AddFunction(Canvas page, FunctionLinkControl control, string name, int position, ExecuteTiming timing)
        {
            // This Name is what PrinterWorkItem prints.
            Button button = new Button { Name = name };
            // The button has no Command of its own, so GetCommandSources skips it; only the entry
            // below links it to a function.
            page.Children.Add(button);
            control.GraphicFileCommandSources.Add(new GraphicFileCommandSource
            {
                Command = new FunctionLinkCommand(),
                CommandParameter = new FunctionLinkControlCommandParameter { FunctionAndParameter = "type=callWindow;target=graphic;parameter=" + name },
                CommandTarget = button,
                Position = position,
                ExecuteTiming = timing
            });
        }
    }

    /// <summary>
    /// Stands for the graphic engine, which publishes that a graphic file loaded or is unloading.
    /// </summary>
    internal class GraphicEngineWorkItem : WorkItem
    {
        [EventPublication("GraphicEngine/GraphicFileLoaded", PublicationScope.Global)]
        public event EventHandler<ContainerEventArgs> GraphicFileLoaded;

        [EventPublication("GraphicEngine/GraphicFileUnloading", PublicationScope.Global)]
        public event EventHandler GraphicFileUnloading;

        public void Open(Canvas page)
        {
            this.GraphicFileLoaded(this, new ContainerEventArgs(page));
        }

        public void Close()
        {
            this.GraphicFileUnloading(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Prints the name of each element that the module starts a function on.
    /// </summary>
    internal class PrinterWorkItem : WorkItem
    {
        [EventSubscription(FunctionLinkRuntimeModuleConstants.PreExecuteEvent)]
        public void OnPreExecute(object sender, DataEventArgs<UIElement> args)
        {
            // Throws if the element is null or not a FrameworkElement; the buttons here are
            // FrameworkElements.
            Console.WriteLine(((FrameworkElement)args.Data).Name);
        }
    }
}
