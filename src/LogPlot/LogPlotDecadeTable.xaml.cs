using Keysight.XFramework.Controls;

namespace Xsa.Presentation.LogPlot {
    /// <summary>
    /// Interaction logic for LogPlotDecadeTableView.xaml
    /// </summary>
    public partial class LogPlotDecadeTableView : View
    {
        /// <summary>
        /// Loads the XAML-defined layout.
        /// </summary>
        public LogPlotDecadeTableView()
        {
            InitializeComponent();
        }
    }
}
