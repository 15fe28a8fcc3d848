using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LtePuschSlotView.xaml
    /// </summary>
    public partial class LtePuschSlotView
    {
        public LtePuschSlotView()
        {
            InitializeComponent();
        }
    }
}
