namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SlotPowerMetricsView.xaml
    /// </summary>
    public partial class SlotPowerMetricsView : View
    {
    }
}
