namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for VsbMetricsView.xaml
    /// </summary>
    public partial class VsbMetricsView : View
    {
    }
}
