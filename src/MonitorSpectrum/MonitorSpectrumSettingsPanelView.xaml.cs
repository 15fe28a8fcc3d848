namespace Xsa.Presentation.MonitorSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MonitorSpectrumSettingsPanelView.xaml
    /// </summary>
    public partial class MonitorSpectrumSettingsPanelView : View
    {
    }
}
