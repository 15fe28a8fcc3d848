namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeMetricsView.xaml
    /// </summary>
    public partial class EdgeMetricsView : View
    {
    }
}
