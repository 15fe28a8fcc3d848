namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseMarkerTraceDialogView.xaml
    /// </summary>
    public partial class PulseMarkerTraceDialogView : View
    {
    }
}
