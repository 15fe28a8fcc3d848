namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for QpskMetricsView.xaml
    /// </summary>
    public partial class QpskMetricsView : View
    {
    }
}
