using System.Windows;
namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for EmiDetectorMeasBarBlockView.xaml
    /// </summary>
    public partial class EmiDetectorMeasBarBlockView
    {
        /// <summary>
        /// Loads the markup; TraceGrid stays null until this returns.
        /// </summary>
        public EmiDetectorMeasBarBlockView()
        {
            InitializeComponent();
        }
    }
}
