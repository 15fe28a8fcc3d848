namespace Xsa.Presentation.Obw
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ObwMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class ObwMeasSetupSummaryTableView : View
    {
    }
}
