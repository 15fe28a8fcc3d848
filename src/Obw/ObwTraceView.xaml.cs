namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// Interaction logic for ObwTraceView.xaml
    /// </summary>
    public partial class ObwTraceView
    {
        public ObwTraceView()
        {
            // Loads the XAML that declares the BasicGraph named TraceControl.
            InitializeComponent();
        }
    }
}
