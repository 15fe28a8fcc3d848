using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteCaptureTimeView.xaml
    /// </summary>
    public partial class LteCaptureTimeView : View
    {
        /// <summary>
        /// Builds the two trace controls that LteCaptureTimeViewModel connects to the demod draw
        /// engines when the view is activated.
        /// </summary>
        public LteCaptureTimeView()
        {
            InitializeComponent();
        }
    }
}
