using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteUlChSummaryView.xaml
    /// </summary>
    public partial class LteUlChSummaryView
    {
        public LteUlChSummaryView()
        {
            InitializeComponent();
        }
    }
}
