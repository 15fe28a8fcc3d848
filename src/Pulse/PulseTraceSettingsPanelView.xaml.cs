namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseTraceSettingsPanelView.xaml
    /// </summary>
    public partial class PulseTraceSettingsPanelView : View
    {
    }
}
