namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CpmMetricsView.xaml
    /// </summary>
    public partial class CpmMetricsView : View
    {
    }
}
