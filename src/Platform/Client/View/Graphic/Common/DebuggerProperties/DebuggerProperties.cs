using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.DebuggerProperties
{
    /// <summary>
    /// Attached properties of a graphic page that runs in debug mode.
    /// </summary>
    public static class DebuggerProperties
    {
        /// <summary>
        /// Identifies the IsInDebugMode attached property.
        /// </summary>
        public static readonly DependencyProperty IsInDebugModeProperty =
            DependencyProperty.RegisterAttached("IsInDebugMode", typeof(bool), typeof(DebuggerProperties), new PropertyMetadata(false));

        /// <summary>
        /// Gets whether the element is in debug mode.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>True when the element is in debug mode.</returns>
        public static bool GetIsInDebugMode(DependencyObject element)
        {
            // An element never set reads the default, false. The property has no Inherits flag, so
            // a page's value does not reach its children.
            return (bool)element.GetValue(IsInDebugModeProperty);
        }

        /// <summary>
        /// Sets whether the element is in debug mode.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">True for debug mode.</param>
        public static void SetIsInDebugMode(DependencyObject element, bool value)
        {
            // Only this element is marked; a null element throws.
            element.SetValue(IsInDebugModeProperty, value);
        }
    }
}
