namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseScoringMetricsSetupTabView.xaml
    /// </summary>
    public partial class PulseScoringMetricsSetupTabView : View
    {
    }
}
