using System.Windows;
using System.Windows.Data;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// The binding call of the pulse render callbacks. They derive from DependencyObject, which
    /// lacks the SetBinding of FrameworkElement, so they bind through this extension.
    /// </summary>
    internal static class DependencyObjectExtensions
    {
        /// <summary>
        /// Binds the dependency property dp of target, as FrameworkElement.SetBinding does.
        /// </summary>
        public static BindingExpressionBase SetBinding(this DependencyObject target, DependencyProperty dp, BindingBase binding)
        {
            return BindingOperations.SetBinding(target, dp, binding);
        }
    }
}
