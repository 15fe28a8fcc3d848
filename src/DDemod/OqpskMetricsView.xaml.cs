namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OqpskMetricsView.xaml
    /// </summary>
    public partial class OqpskMetricsView : View
    {
    }
}
