namespace Xsa.Presentation.MonitorSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MonitorSpectrumMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class MonitorSpectrumMeasSetupSummaryTableView : View
    {
    }
}
