namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseSettingsPanelView.xaml
    /// </summary>
    public partial class PulseSettingsPanelView : View
    {
    }
}
