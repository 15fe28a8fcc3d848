using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Gpsa.Data;
using MeasurementModel.SweptSa;
using Xfp.Graph.Draw.Wpf;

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
