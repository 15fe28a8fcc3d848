namespace Xsa.Presentation.EdgeEvm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmShortMetricsView.xaml
    /// </summary>
    public partial class EdgeEvmShortMetricsView : View
    {
    }
}
