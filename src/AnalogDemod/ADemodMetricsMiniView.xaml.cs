namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ADemodMetricsMiniView.xaml
    /// </summary>
    public partial class ADemodMetricsMiniView : View
    {
    }
}
