/*
 * Code-behind for a user control whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Emi.Apd
{
    /// <summary>
    /// Interaction logic for ApdRightGraphAnnotation.xaml
    /// </summary>
    public partial class ApdRightGraphAnnotation : UserControl
    {
        public ApdRightGraphAnnotation()
        {
            InitializeComponent();
        }
    }
}
