namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FMStereoMetricsView.xaml
    /// </summary>
    public partial class FMStereoMetricsView : View
    {
    }
}
