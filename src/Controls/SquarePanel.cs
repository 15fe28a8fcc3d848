using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Controls
{
    /// <summary>
    /// The IQ scatter graph is supposed to display in square. But WPF doesn't have 
    /// any built-in panel fulfills this requirement. Being a panel, 
    /// we can override ArrangeOverride() method to make the content in square.
    /// </summary>
    class SquarePanel : DockPanel
    {
        //----------------------------------------------------------------------
        /// <summary>
        /// see DockPanel.ArrangeOverride()
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Only FrameworkElement children count, and only the first one is made square.
            List<FrameworkElement> children
                = new List<FrameworkElement>(this.Children.OfType<FrameworkElement>());
            if (children.Count > 0)
            {
                // Squares it to the shorter side. For example, 400x300 gives a 300x300 child,
                // which DockPanel then arranges.
                double finalLength = Math.Min(finalSize.Height, finalSize.Width);
                children[0].Height = finalLength;
                children[0].Width = finalLength;
            }

            // The size is set inside ArrangeOverride, so each arrange pass sets the child's size
            // again, before the base layout runs.
            return base.ArrangeOverride(finalSize);
        }
    }
}
