namespace Xsa.Presentation.LogPlot
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LogPlotBottomLeftGraphAnnotation.xaml
    /// </summary>
    public partial class LogPlotBottomLeftGraphAnnotation : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogPlotBottomLeftGraphAnnotation"/> class.
        /// </summary>
        public LogPlotBottomLeftGraphAnnotation()
        {
            // This loads the XAML for the control; the control itself has no content and no logic.
            this.InitializeComponent();
        }
    }
}
