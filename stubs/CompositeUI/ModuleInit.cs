// Stands in for CAB's ModuleInit (Composite UI Application Block).
namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Base of the class that a module starts with.
    /// </summary>
    public abstract class ModuleInit
    {
        /// <summary>
        /// Called when the module is loaded.
        /// </summary>
        public virtual void Load()
        {
        }
    }
}
