namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseNonlinearFMTabView.xaml
    /// </summary>
    public partial class PulseNonlinearFMTabView : View
    {
    }
}
