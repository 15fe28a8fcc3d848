namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseRasterTraceView.xaml
    /// </summary>
    public partial class PulseRasterTraceView : View
    {
    }
}
