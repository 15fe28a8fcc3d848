namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseModulationTabView.xaml
    /// </summary>
    public partial class PulseModulationTabView : View
    {
    }
}
