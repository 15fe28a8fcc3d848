using System.Windows;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Adds the label position and the x dB value to the ordinary bar info.
    /// XdBBwBoundariesBar.Update casts to this type.
    /// </summary>
    public class XdBBwBoundariesGraphInfo : BarGraphInfo
    {
        /// <summary>
        /// Y transform percent of y-axis center (should be 0 if centered; positive if above center).
        /// </summary>
        public double VerticalPosition { get; set; }

        /// <summary>
        /// Percentage of height below zero
        /// </summary>
        public double XdB { get; set; }
    }
}
