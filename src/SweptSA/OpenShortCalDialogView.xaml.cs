/*
 * Code-behind for the open/short calibration dialog view; its constructor only loads the layout
 * defined in the XAML.
 */
using System.Windows;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Interaction logic for OpenShortCalDialogView.xaml
    /// </summary>
    public partial class OpenShortCalDialogView : Keysight.XFramework.Controls.View
    {
        public OpenShortCalDialogView()
        {
            InitializeComponent();
        }
    }
}
