namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseAnalysisTabView.xaml
    /// </summary>
    public partial class PulseAnalysisTabView : View
    {
    }
}
