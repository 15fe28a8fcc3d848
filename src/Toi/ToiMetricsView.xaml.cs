namespace Xsa.Presentation.Toi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ToiMetricsView.xaml
    /// </summary>
    public partial class ToiMetricsView : View
    {
    }
}
