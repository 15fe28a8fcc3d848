namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpMetricsView.xaml
    /// </summary>
    public partial class ChpMetricsView : View
    {
    }
}
