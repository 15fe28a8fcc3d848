/*
 * Code-behind for a WPF view that only builds its XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Controls; 
namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Interaction logic for SpectrumTraceView.xaml
    /// </summary>
    public partial class SpectrumTraceView : View
    {
        public SpectrumTraceView()
        {
            // Creates the controls declared in the markup; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
