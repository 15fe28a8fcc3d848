namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PrachPowerMetricsView.xaml
    /// </summary>
    public partial class PrachPowerMetricsView : View
    {
    }
}
