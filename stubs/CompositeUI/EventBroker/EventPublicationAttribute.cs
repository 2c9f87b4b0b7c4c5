// Stands in for CAB's EventPublicationAttribute (Composite UI Application Block).
using System;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// Publishes a public event of a work item on a topic.
    /// </summary>
    [AttributeUsage(AttributeTargets.Event)]
    public sealed class EventPublicationAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the EventPublicationAttribute class.
        /// </summary>
        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            this.Topic = topic;
            this.Scope = scope;
        }

        /// <summary>
        /// Gets the topic published on.
        /// </summary>
        public string Topic { get; private set; }

        /// <summary>
        /// Gets the work items that the publication reaches.
        /// </summary>
        public PublicationScope Scope { get; private set; }
    }
}
