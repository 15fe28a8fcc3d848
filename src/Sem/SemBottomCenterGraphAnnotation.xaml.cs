using System.Windows.Controls;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Interaction logic for SemBottomCenterGraphAnnotation.xaml.
    /// </summary>
    public partial class SemBottomCenterGraphAnnotation : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SemBottomCenterGraphAnnotation" /> class.
        /// </summary>
        public SemBottomCenterGraphAnnotation()
        {
            // The XAML declares no content, so this control is an empty placeholder in the graph
            // layout.
            this.InitializeComponent();
        }
    }
}
