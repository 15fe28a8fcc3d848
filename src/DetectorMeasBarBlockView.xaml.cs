using System.Windows;
namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for DetectorMeasBarBlockView.xaml
    /// </summary>
    public partial class DetectorMeasBarBlockView
    {
        /// <summary>
        /// Provides a default constructor.
        /// </summary>
        public DetectorMeasBarBlockView()
        {
        }
    }
}
