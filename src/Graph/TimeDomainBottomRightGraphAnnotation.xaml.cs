/*
 * Code-behind for the bottom-right time-domain annotation; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.Graph
{
    public partial class TimeDomainBottomRightGraphAnnotation : UserControl
    {
        public TimeDomainBottomRightGraphAnnotation()
        {
            InitializeComponent();
        }
    }
}
