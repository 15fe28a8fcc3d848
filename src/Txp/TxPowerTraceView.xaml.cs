using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Txp
{
    /// <summary>
    /// Interaction logic for TxPowerTraceView.xaml
    /// </summary>
    public partial class TxPowerTraceView : View
    {
        /// <summary>
        /// InitializeComponent creates the TraceControl graph named in the XAML.
        /// </summary>
        public TxPowerTraceView()
        {
            InitializeComponent();
        }
    }
}
