namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasureAtMarkerMetricsView.xaml
    /// </summary>
    public partial class MeasureAtMarkerMetricsView : View
    {
    }
}
