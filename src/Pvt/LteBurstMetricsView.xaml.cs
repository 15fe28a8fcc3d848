namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteBurstMetricsView.xaml
    /// </summary>
    public partial class LteBurstMetricsView : View
    {
    }
}
