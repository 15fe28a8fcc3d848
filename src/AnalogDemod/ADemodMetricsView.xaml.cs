namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ADemodMetricsView.xaml
    /// </summary>
    public partial class ADemodMetricsView : View
    {
    }
}
