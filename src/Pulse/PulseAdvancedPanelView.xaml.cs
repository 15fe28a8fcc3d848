namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseAdvancedPanelView.xaml
    /// </summary>
    public partial class PulseAdvancedPanelView : View
    {
    }
}
