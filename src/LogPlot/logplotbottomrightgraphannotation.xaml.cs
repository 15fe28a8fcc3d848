namespace Xsa.Presentation.LogPlot
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LogPlotBottomRightGraphAnnotation.xaml
    /// </summary>
    public partial class LogPlotBottomRightGraphAnnotation : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogPlotBottomRightGraphAnnotation"/> class.
        /// </summary>
        public LogPlotBottomRightGraphAnnotation()
        {
            // This loads the XAML for the control; the control itself has no content and no logic.
            this.InitializeComponent();
        }
    }
}
