namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseTimeTabView.xaml
    /// </summary>
    public partial class PulseTimeTabView : View
    {
    }
}
