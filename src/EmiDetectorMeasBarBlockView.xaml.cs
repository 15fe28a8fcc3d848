using System.Windows;
namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for EmiDetectorMeasBarBlockView.xaml
    /// </summary>
    public partial class EmiDetectorMeasBarBlockView
    {
        /// <summary>
        /// Provides a default constructor.
        /// </summary>
        public EmiDetectorMeasBarBlockView()
        {
            InitializeComponent();
        }
    }
}
