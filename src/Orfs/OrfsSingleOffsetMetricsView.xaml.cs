namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsSingleOffsetMetricsView.xaml
    /// </summary>
    public partial class OrfsSingleOffsetMetricsView : View
    {
    }
}
