namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgePvtMetricsView.xaml
    /// </summary>
    public partial class EdgePvtMetricsView : View
    {
    }
}
