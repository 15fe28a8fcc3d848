/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// Interaction logic for NfigCompatibilityMarkerAnnotaion.xaml
    /// </summary>
    public partial class NfigCompatibilityMarkerAnnotaion : UserControl
    {
        public NfigCompatibilityMarkerAnnotaion()
        {
            InitializeComponent();
        }
    }
}
