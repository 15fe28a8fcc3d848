namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseAdvancedTabView.xaml
    /// </summary>
    public partial class PulseAdvancedTabView : View
    {
    }
}
