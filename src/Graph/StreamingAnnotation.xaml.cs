/*
 * Code-behind for the streaming annotation user control; the constructor only loads its
 * markup-defined content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Interaction logic for StreamingAnnotation.xaml
    /// </summary>
    public partial class StreamingAnnotation : UserControl
    {
        public StreamingAnnotation()
        {
            InitializeComponent();
        }
    }
}
