namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseFreqPhaseAnalysisRegionTabView.xaml
    /// </summary>
    public partial class PulseFreqPhaseAnalysisRegionTabView : View
    {
    }
}
