using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteWndDropdownView.xaml
    /// </summary>
    public partial class LteWndDropdownView : View
    {
        /// <summary>
        /// Its XAML declares no children, so the view comes up empty until content is given to it.
        /// </summary>
        public LteWndDropdownView()
        {
            // Loads the XAML; with no child elements declared, this only sets up the view itself.
            InitializeComponent();
        }
    }
}
