using Keysight.XFramework.Controls;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// Interaction logic for PconTraceResultView.xaml: the power and phase graphs of the power
    /// control measurement.
    /// </summary>
    public partial class PconTraceResultView : View
    {
        /// <summary>
        /// Loads the XAML, which holds a single BasicGraph named TraceControl.
        /// </summary>
        public PconTraceResultView()
        {
            InitializeComponent();
        }
    }
}
