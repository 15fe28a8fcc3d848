/*
 * Code-behind for a XAML view, whose constructor only loads the layout declared in markup.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Interaction logic for CdpTimeTabView.xaml
    /// </summary>
    public partial class CdpTimeTabView : Keysight.XFramework.Controls.View
    {
        public CdpTimeTabView()
        {
            // Builds the XAML-declared elements; named fields stay null until this call runs.
            InitializeComponent();
        }
       
    }
}
