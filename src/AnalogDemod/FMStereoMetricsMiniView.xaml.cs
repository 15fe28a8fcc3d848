namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FMStereoMetricsMiniView.xaml
    /// </summary>
    public partial class FMStereoMetricsMiniView : View
    {
    }
}
