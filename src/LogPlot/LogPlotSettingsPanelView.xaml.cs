namespace Xsa.Presentation.LogPlot
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LogPlotSettingsPanelView.xaml
    /// </summary>
    public partial class LogPlotSettingsPanelView : View
    {
    }
}
