namespace Xsa.Presentation.Measurements.SpotFrequency.HardkeyPanels.MeasSetup
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpotFreqSettingsPanelView.xaml
    /// </summary>
    public partial class SpotFreqSettingsPanelView : View
    {
    }
}
