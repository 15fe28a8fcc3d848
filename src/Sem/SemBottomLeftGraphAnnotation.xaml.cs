/*
 * Code-behind for the bottom-left SEM graph annotation control; its constructor only loads the
 * XAML layout.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Interaction logic for SemBottomLeftGraphAnnotation.xaml
    /// </summary>
    public partial class SemBottomLeftGraphAnnotation : UserControl
    {
        public SemBottomLeftGraphAnnotation()
        {
            InitializeComponent();
        }
    }
}
