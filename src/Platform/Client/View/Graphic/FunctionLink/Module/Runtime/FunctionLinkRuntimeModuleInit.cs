/*
 * Loads the runtime module by creating a FunctionLinkRuntimeWorkItem as a child of the injected
 * work item and activating it; if no work item was injected, nothing is created.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Runtime.WorkItems;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Runtime
{
    public class FunctionLinkRuntimeModuleInit : ModuleInit
    {
        private WorkItem parentWorkItem;

        [InjectionConstructor]
        public FunctionLinkRuntimeModuleInit([ServiceDependency] WorkItem workItem)
        {
            this.parentWorkItem = workItem;
        }

        public override void Load()
        {
            base.Load();
            if (this.parentWorkItem != null)
            {
                // The new child is held in the parent's WorkItems collection.
                var runtimeWorkItem = this.parentWorkItem.WorkItems.AddNew<FunctionLinkRuntimeWorkItem>();
                runtimeWorkItem.Activate();
            }
        }

    }
}
