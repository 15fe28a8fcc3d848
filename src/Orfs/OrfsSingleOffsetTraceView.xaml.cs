using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Orfs
{
    /// <summary>
    /// Interaction logic for OrfsSingleOffsetTraceView.xaml
    /// </summary>
    public partial class OrfsSingleOffsetTraceView : View
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OrfsSingleOffsetTraceView()
        {
            // Builds the view from its XAML, which holds only the BasicGraph named TraceControl.
            InitializeComponent();
        }
    }
}
