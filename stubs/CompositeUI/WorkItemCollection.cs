// Stands in for CAB's collection of child work items (Composite UI Application Block).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// The child work items of a work item.
    /// </summary>
    public class WorkItemCollection : IEnumerable<WorkItem>
    {
        private readonly List<WorkItem> items = new List<WorkItem>();

        private readonly WorkItem owner;

        internal WorkItemCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Creates a work item, makes it a child of the owner and joins it to the event broker.
        /// </summary>
        public T AddNew<T>() where T : WorkItem, new()
        {
            // Injects nothing and needs a parameterless constructor, unlike CAB's ObjectBuilder
            // build.
            T item = new T();
            this.items.Add(item);
            item.Join(this.owner);
            return item;
        }

        /// <summary>
        /// Returns an enumerator over the child work items.
        /// </summary>
        public IEnumerator<WorkItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
