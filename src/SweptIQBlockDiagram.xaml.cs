/*
 * WPF code-behind for a view whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for SweptIQBlockDiagram.xaml
    /// </summary>
    public partial class SweptIQBlockDiagram : View
    {
        public SweptIQBlockDiagram()
        {
            InitializeComponent();
        }
    }
}
