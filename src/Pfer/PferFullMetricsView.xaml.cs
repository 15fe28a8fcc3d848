namespace Xsa.Presentation.Pfer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PferFullMetricsView.xaml
    /// </summary>
    public partial class PferFullMetricsView : View
    {
    }
}
