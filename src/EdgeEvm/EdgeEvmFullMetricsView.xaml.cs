namespace Xsa.Presentation.EdgeEvm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmFullMetricsView.xaml
    /// </summary>
    public partial class EdgeEvmFullMetricsView : View
    {
    }
}
