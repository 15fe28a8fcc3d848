/*
 * Code-behind for a marker annotation control; the constructor only loads its XAML.
 */
using System.Windows.Controls;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Graph
{
    public partial class MarkerAnnotation : UserControl
    {
        public MarkerAnnotation()
        {
            InitializeComponent();
        }
    }
}
