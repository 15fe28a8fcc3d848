namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class PvtMeasSetupSummaryTableView : View
    {
    }
}
