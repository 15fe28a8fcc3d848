using System.Windows.Controls;

namespace Xsa.Presentation.Rtsa
{
    using Xsa.Presentation.SaveRecall;
    /// <summary>
    /// Interaction logic for DensityPanelView.xaml
    /// </summary>
    public partial class DensityPanelView : Keysight.XFramework.Controls.View
    {
        /// <summary>
        /// Initializes a new instance of the DensityPanelView class.
        /// </summary>
        public DensityPanelView()
        {
            InitializeComponent();
        }
    }
}
