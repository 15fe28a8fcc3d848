namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseCorrelationTabView.xaml
    /// </summary>
    public partial class PulseCorrelationTabView : View
    {
    }
}
