using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteDlAllocView.xaml
    /// </summary>
    public partial class LteDlAllocView
    {
        public LteDlAllocView()
        {
            InitializeComponent();
        }
    }
}
