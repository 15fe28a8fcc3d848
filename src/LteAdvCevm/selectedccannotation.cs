/*
 * Code-behind for the SelectedCCAnnotation user control, whose constructor only loads the content
 * defined in its XAML.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.LteAdvCevm
{
    /// <summary>
    /// Interaction logic for SelectedCCAnnotation.xaml
    /// </summary>
    public partial class SelectedCCAnnotation : UserControl
    {
        public SelectedCCAnnotation()
        {
            this.InitializeComponent();
        }
    }
}
