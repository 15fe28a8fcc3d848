namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscScanResultView.xaml
    /// </summary>
    public partial class FscScanResultView : View
    {
        /// <summary>
        /// Y axis annotations sit in an auto-width column to the left of the graph.
        /// </summary>
        public FscScanResultView()
        {
            InitializeComponent();
        }
    }
}
