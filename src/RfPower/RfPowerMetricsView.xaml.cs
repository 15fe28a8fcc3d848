namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RfPowerMetricsView.xaml
    /// </summary>
    public partial class RfPowerMetricsView : View
    {
    }
}
