namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class AcpMeasSetupSummaryTableView : View
    {
    }
}
