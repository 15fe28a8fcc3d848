namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FskMetricsView.xaml
    /// </summary>
    public partial class FskMetricsView : View
    {
    }
}
