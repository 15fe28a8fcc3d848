namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditCorrectionTraceView.xaml
    /// </summary>
    public partial class EditCorrectionTraceView : View
    {
        /// <summary>
        /// Initializes a new instance of the EditCorrectionTraceView class.
        /// </summary>
        public EditCorrectionTraceView()
        {
            // This loads the XAML and creates TraceControl, which cannot be used before this call.
            this.InitializeComponent(); 
        }
    }
}
