namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtTraceResultView.xaml
    /// </summary>
    public partial class PvtTraceResultView : View
    {
        /// <summary>
        /// Loads the XAML, which holds a single BasicGraph named TraceControl.
        /// </summary>
        public PvtTraceResultView()
        {
            this.InitializeComponent();
        }
    }
}
