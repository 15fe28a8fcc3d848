namespace Xsa.Presentation.LogPlot
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LogPlotLimitPropertyPanelView.xaml
    /// </summary>
    public partial class LogPlotLimitPropertyPanelView : View
    {
    }
}
