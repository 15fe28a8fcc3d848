using System.Windows.Controls;

namespace Xsa.Presentation.Rtsa
{
    using Xsa.Presentation.SaveRecall;
    /// <summary>
    /// Interaction logic for PvtResultView.xaml
    /// </summary>
    public partial class PvtResultView : Keysight.XFramework.Controls.View
    {
        /// <summary>
        /// Initializes a new instance of the PvtResultView class.
        /// </summary>
        public PvtResultView()
        {
            InitializeComponent();
        }
    }
}
