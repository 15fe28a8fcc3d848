namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseRasterView.xaml
    /// </summary>
    public partial class PulseRasterView : View
    {
    }
}
