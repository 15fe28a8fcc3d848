/*
 * Code-behind for the bottom-left time-domain annotation; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.Graph
{
    public partial class TimeDomainBottomLeftGraphAnnotation : UserControl
    {
        public TimeDomainBottomLeftGraphAnnotation()
        {
            InitializeComponent();
        }
    }
}
