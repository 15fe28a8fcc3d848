namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsMultiOffsetMetricsView.xaml
    /// </summary>
    public partial class OrfsMultiOffsetMetricsView : View
    {
    }
}
