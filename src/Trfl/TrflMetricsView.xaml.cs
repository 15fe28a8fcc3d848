namespace Xsa.Presentation.Trfl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TrflMetricsView.xaml
    /// </summary>
    public partial class TrflMetricsView : View
    {
    }
}
