// Stands in for CAB's ServiceDependencyAttribute (Composite UI Application Block).
using System;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Marks a parameter that the shell fills with a service.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
    }
}
