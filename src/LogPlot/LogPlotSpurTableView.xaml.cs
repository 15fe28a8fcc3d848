using Keysight.XFramework.Controls;

namespace Xsa.Presentation.LogPlot
{
    /// <summary>
    /// Interaction logic for LogPlotSpurTableView.xaml
    /// </summary>
    public partial class LogPlotSpurTableView : View
    {
        public LogPlotSpurTableView()
        {
            // InitializeComponent loads the layout from LogPlotSpurTableView.xaml.
            InitializeComponent();
        }
    }
}
