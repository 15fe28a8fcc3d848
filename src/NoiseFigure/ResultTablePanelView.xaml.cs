using System.Windows.Controls;
using Keysight.XFramework.Win.Services;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// View for result table panel for RAP Noise Figure
    /// </summary>
    [RapHyphenView("ResultTablePanel", "Methods", "Result Table", 150, 47)]
    public partial class NfigResultTablePanelView : UserControl
    {
        /// <summary>
        /// Partial class of the result table panel view. The attribute supplies its layout name,
        /// group and size.
        /// </summary>
        public NfigResultTablePanelView()
        {
            InitializeComponent();
        }
    }
}
