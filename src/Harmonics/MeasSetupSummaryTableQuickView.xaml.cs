namespace Xsa.Presentation.Harmonics
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupSummaryTableQuickView.xaml
    /// </summary>
    public partial class MeasSetupSummaryTableQuickView : View
    {
    }
}
