using System.Windows;
namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for DetectorMeasBarBlockView.xaml
    /// </summary>
    public partial class DetectorMeasBarBlockView
    {
        /// <summary>
        /// Loads the markup; TraceGrid stays null until this returns.
        /// </summary>
        public DetectorMeasBarBlockView()
        {
            InitializeComponent();
        }
    }
}
