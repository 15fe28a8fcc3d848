namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseDetectionTabView.xaml
    /// </summary>
    public partial class PulseDetectionTabView : View
    {
    }
}
