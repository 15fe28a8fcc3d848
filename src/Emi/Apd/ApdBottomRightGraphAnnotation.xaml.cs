/*
 * Code-behind for a user control whose constructor only loads the control's XAML-defined content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Emi.Apd
{
    /// <summary>
    /// Interaction logic for ApdBottomRightGraphAnnotation.xaml
    /// </summary>
    public partial class ApdBottomRightGraphAnnotation : UserControl
    {
        public ApdBottomRightGraphAnnotation()
        {
            InitializeComponent();
        }
    }

}
