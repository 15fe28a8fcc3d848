namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrChpMetricsView.xaml
    /// </summary>
    public partial class MsrChpMetricsView : View
    {
    }
}
