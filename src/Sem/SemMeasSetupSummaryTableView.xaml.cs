namespace Xsa.Presentation.Sem.Views
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class SemMeasSetupSummaryTableView : View
    {
    }
}
