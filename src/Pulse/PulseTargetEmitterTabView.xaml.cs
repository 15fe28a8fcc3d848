namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseTargetEmitterTabView.xaml
    /// </summary>
    public partial class PulseTargetEmitterTabView : View
    {
    }
}
