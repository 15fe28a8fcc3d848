namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FMStereoResultsSummaryView.xaml
    /// </summary>
    public partial class FMStereoResultsSummaryView : View
    {
    }
}
