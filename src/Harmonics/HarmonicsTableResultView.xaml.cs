/*
 * Code-behind for the Harmonics table result view; the constructor only loads the layout defined
 * in XAML.
 */
namespace Xsa.Presentation.Harmonics
{
    using System.Windows;

    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for HarmonicsTableResultView.xaml
    /// </summary>
    public partial class HarmonicsTableResultView : View
    {
        public HarmonicsTableResultView()
        {
            InitializeComponent();
        }
    }
}
