namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseRippleDroopAnalysisRegionTabView.xaml
    /// </summary>
    public partial class PulseRippleDroopAnalysisRegionTabView : View
    {
    }
}
