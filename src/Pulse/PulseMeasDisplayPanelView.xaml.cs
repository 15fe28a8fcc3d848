namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseMeasDisplayPanelView.xaml
    /// </summary>
    public partial class PulseMeasDisplayPanelView : View
    {
    }
}
