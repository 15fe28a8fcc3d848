namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PlaybackPanelView.xaml
    /// </summary>
    public partial class PlaybackPanelView : View
    {
    }
}
