namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FmtSpectrumTraceView.xaml
    /// </summary>
    public partial class FmtSpectrumTraceView : View
    {
        public FmtSpectrumTraceView()
        {
            // Loads the markup; TraceControl stays null until this returns.
            InitializeComponent();
        }
    }
}
