namespace Xsa.Presentation.LogPlot
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LogPlotSummaryTableView.xaml
    /// </summary>
    public partial class LogPlotSummaryTableView : View
    {
    }
}
