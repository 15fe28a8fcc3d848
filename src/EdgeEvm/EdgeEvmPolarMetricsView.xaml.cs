namespace Xsa.Presentation.EdgeEvm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmPolarMetricsView.xaml
    /// </summary>
    public partial class EdgeEvmPolarMetricsView : View
    {
    }
}
