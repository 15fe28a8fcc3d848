/*
 * Code-behind for the bottom-right SEM graph annotation control; its constructor only loads the
 * XAML layout.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Interaction logic for SemBottomRightGraphAnnotation.xaml
    /// </summary>
    public partial class SemBottomRightGraphAnnotation : UserControl
    {
        public SemBottomRightGraphAnnotation()
        {
            InitializeComponent();
        }
    }
}
