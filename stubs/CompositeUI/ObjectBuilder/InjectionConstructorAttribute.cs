// Stands in for ObjectBuilder's InjectionConstructorAttribute (Composite UI Application Block).
using System;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>
    /// Marks the constructor that the shell builds an object with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }
}
