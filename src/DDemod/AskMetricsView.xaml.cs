namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AskMetricsView.xaml
    /// </summary>
    public partial class AskMetricsView : View
    {
    }
}
