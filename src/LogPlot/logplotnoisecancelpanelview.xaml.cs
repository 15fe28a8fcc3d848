using Keysight.XFramework.Controls;

namespace Xsa.Presentation.LogPlot
{
    public partial class LogPlotNoiseCancelPanelView : Keysight.XFramework.Controls.View
    {
    }
}
