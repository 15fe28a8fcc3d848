namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgePvtTimeSlotMetricsView.xaml
    /// </summary>
    public partial class EdgePvtTimeSlotMetricsView : View
    {
    }
}
