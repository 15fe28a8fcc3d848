/*
 * Scales pixel and point sizes by the Global.SystemScalingFactor resource, looked up from a WPF
 * element; FindResource throws if the element can't reach that resource.
 */
using System;
using System.Windows;
using Keysight.XFramework.Controls.Infrastructure;

namespace Xsa.Presentation.Graph
{
    class WpfGraphUtils
    {

        public static double GetScaledFontSizeInDiu(int fontSizeInPoints, FrameworkElement element)
        {
            double sysGlobalScaling =(double)element.FindResource("Global.SystemScalingFactor");
            double width = new Dimension(fontSizeInPoints, "pt").GetScaled(sysGlobalScaling);
            return width;
        }

        public static int GetScaledFontSizeInPoints(int fontSizeInPoints, FrameworkElement element)
        {
            // Multiplies by 0.75 (72/96) to turn 1/96-inch units into points, then rounds; for
            // example, 18.7 becomes 14.
            return (int)Math.Round(GetScaledFontSizeInDiu(fontSizeInPoints, element) * 0.75);
        }

        public static double GetScaledSizeRatio(FrameworkElement element)
        {
            double sysGlobalScaling = (double)element.FindResource("Global.SystemScalingFactor");
            double ratio = new Dimension(1, "px").GetScaled(sysGlobalScaling);
            return ratio;
        }
    }
}
