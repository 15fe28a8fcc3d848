namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DpskMetricsView.xaml
    /// </summary>
    public partial class DpskMetricsView : View
    {
    }
}
