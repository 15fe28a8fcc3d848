namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulsePlaybackTraceView.xaml
    /// </summary>
    public partial class PulsePlaybackTraceView : View
    {
    }
}
