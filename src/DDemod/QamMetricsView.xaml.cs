namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for QamMetricsView.xaml
    /// </summary>
    public partial class QamMetricsView : View
    {
    }
}
