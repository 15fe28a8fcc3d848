/*
 * Code-behind for the log plot trace view, whose constructor only loads the XAML layout through
 * InitializeComponent.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Model;


namespace Xsa.Presentation.LogPlot
{
    /// <summary>
    /// Interaction logic for LogPlotTraceView.xaml
    /// </summary>
    public partial class LogPlotTraceView : View
    {
        public LogPlotTraceView()
        {
            InitializeComponent();
        }
    }
}
