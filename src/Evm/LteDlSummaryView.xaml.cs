using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteDlSummaryView.xaml
    /// </summary>
    public partial class LteDlSummaryView : View
    {
        /// <summary>
        /// The view carries no logic of its own; everything it shows comes from the resource-block
        /// grid declared in its XAML.
        /// </summary>
        public LteDlSummaryView()
        {
            // Creates the internal _rbGrid field, so code that reaches it must run after
            // construction.
            InitializeComponent();
        }
    }
}
