using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Measurement specific result number
    /// </summary>
    public class SweptSaResultNumber
    {
        /// <summary>
        /// Zone with the dimensions of the span zoom.
        /// </summary>
        public const int ZONE_SPAN_ZOOM = 2;
    }
}
