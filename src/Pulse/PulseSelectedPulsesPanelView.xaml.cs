namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseSelectedPulsesPanelView.xaml
    /// </summary>
    public partial class PulseSelectedPulsesPanelView : View
    {
    }
}
