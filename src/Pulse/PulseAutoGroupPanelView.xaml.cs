namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseAutoGroupPanelView.xaml
    /// </summary>
    public partial class PulseAutoGroupPanelView : View
    {
    }
}
