namespace Xsa.Presentation.Txp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxPowerMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class TxPowerMeasSetupSummaryTableView : View
    {
    }
}
