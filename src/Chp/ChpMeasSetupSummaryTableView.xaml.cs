namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class ChpMeasSetupSummaryTableView : View
    {
    }
}
