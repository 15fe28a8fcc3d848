namespace Xsa.Presentation.LogPlot
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LogPlotEditLimitFormView.xaml
    /// </summary>
    public partial class LogPlotEditLimitFormView : View
    {
    }
}
