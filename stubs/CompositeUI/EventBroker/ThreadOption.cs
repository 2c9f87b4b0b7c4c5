// Stands in for CAB's ThreadOption (Composite UI Application Block).
namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// The thread that a subscription is called on.
    /// </summary>
    public enum ThreadOption
    {
        /// <summary>
        /// The publisher's thread.
        /// </summary>
        Publisher,

        /// <summary>
        /// The user interface thread that subscribed.
        /// </summary>
        UserInterface
    }
}
