using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteDlRbDetectView.xaml
    /// </summary>
    public partial class LteDlRbDetectView : View
    {
        /// <summary>
        /// Markup only: the resource-block grid in the XAML does the work, and this class adds
        /// nothing to it.
        /// </summary>
        public LteDlRbDetectView()
        {
            // Builds the _rbGrid field, which other code in this assembly can reach because it is
            // internal.
            InitializeComponent();
        }
    }
}
