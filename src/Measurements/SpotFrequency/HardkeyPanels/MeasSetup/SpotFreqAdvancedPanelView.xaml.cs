namespace Xsa.Presentation.Measurements.SpotFrequency.HardkeyPanels.MeasSetup
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpotFreqAdvancedPanelView.xaml
    /// </summary>
    public partial class SpotFreqAdvancedPanelView : View
    {
    }
}
