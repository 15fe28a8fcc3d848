namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for BpskMetricsView.xaml
    /// </summary>
    public partial class BpskMetricsView : View
    {
    }
}
