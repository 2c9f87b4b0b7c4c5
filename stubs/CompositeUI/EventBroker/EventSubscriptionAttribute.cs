// Stands in for CAB's EventSubscriptionAttribute (Composite UI Application Block).
using System;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// Subscribes a public method of a work item to a topic.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the EventSubscriptionAttribute class.
        /// </summary>
        public EventSubscriptionAttribute(string topic)
        {
            this.Topic = topic;
        }

        /// <summary>
        /// Gets the topic subscribed to.
        /// </summary>
        public string Topic { get; private set; }

        /// <summary>
        /// Gets or sets the thread that the method is called on.
        /// </summary>
        public ThreadOption Thread { get; set; }
    }
}
