namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SlotPhaseMetricsView.xaml
    /// </summary>
    public partial class SlotPhaseMetricsView : View
    {
    }
}
