// Stands in for CAB's PublicationScope (Composite UI Application Block).
namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// The work items that a publication reaches.
    /// </summary>
    public enum PublicationScope
    {
        /// <summary>
        /// Every work item of the tree.
        /// </summary>
        Global,

        /// <summary>
        /// The publishing work item and its descendants.
        /// </summary>
        Descendants
    }
}
