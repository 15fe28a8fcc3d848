using Keysight.XFramework.Controls;

namespace Xsa.Presentation.LogPlot
{
    public partial class LogPlotAdvancedPanelView : Keysight.XFramework.Controls.View
    {
    }
}
