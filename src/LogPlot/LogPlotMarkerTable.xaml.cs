namespace Xsa.Presentation.LogPlot
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LogPlotMarkerTable.xaml
    /// </summary>
    public partial class LogPlotMarkerTable : View
    {
    }
}
