// Stands in for CAB's WorkItem (Composite UI Application Block): the work item tree and its event broker.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A unit of work in a tree of work items, joined to the event broker that starts at the root.
    /// </summary>
    public class WorkItem
    {
        private readonly List<KeyValuePair<string, Action<object, EventArgs>>> subscriptions = new List<KeyValuePair<string, Action<object, EventArgs>>>();

        private WorkItem parent;

        /// <summary>
        /// Initializes a new instance of the WorkItem class.
        /// </summary>
        public WorkItem()
        {
            this.WorkItems = new WorkItemCollection(this);
        }

        /// <summary>
        /// Gets the child work items.
        /// </summary>
        public WorkItemCollection WorkItems { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the work item was activated.
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Marks the work item active.
        /// </summary>
        public void Activate()
        {
            this.IsActive = true;
        }

        /// <summary>
        /// Makes this a child of the parent and joins its subscriptions and publications to the broker.
        /// </summary>
        internal void Join(WorkItem parentWorkItem)
        {
            this.parent = parentWorkItem;
            foreach (MethodInfo method in this.GetType().GetMethods())
            {
                foreach (EventSubscriptionAttribute attribute in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                {
                    MethodInfo handler = method;
                    SynchronizationContext context = attribute.Thread == ThreadOption.UserInterface ? SynchronizationContext.Current : null;
                    Action<object, EventArgs> call = (sender, args) => handler.Invoke(this, new object[] { sender, args });
                    this.subscriptions.Add(new KeyValuePair<string, Action<object, EventArgs>>(
                        attribute.Topic,
                        context == null ? call : (sender, args) => context.Send(state => call(sender, args), null)));
                }
            }

            foreach (EventInfo publication in this.GetType().GetEvents())
            {
                foreach (EventPublicationAttribute attribute in publication.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                {
                    WorkItem start = this;
                    while (attribute.Scope == PublicationScope.Global && start.parent != null)
                    {
                        start = start.parent;
                    }

                    string topic = attribute.Topic;
                    Action<object, EventArgs> fire = (sender, args) => start.Fire(topic, sender, args);
                    publication.AddEventHandler(this, Delegate.CreateDelegate(publication.EventHandlerType, fire, fire.GetType().GetMethod("Invoke")));
                }
            }
        }

        private void Fire(string topic, object sender, EventArgs args)
        {
            foreach (KeyValuePair<string, Action<object, EventArgs>> subscription in this.subscriptions)
            {
                if (subscription.Key == topic)
                {
                    // A subscriber that throws stops the rest in this stub, unlike CAB, which
                    // calls every subscriber and then throws one EventTopicException.
                    subscription.Value(sender, args);
                }
            }

            foreach (WorkItem child in this.WorkItems)
            {
                child.Fire(topic, sender, args);
            }
        }
    }
}
