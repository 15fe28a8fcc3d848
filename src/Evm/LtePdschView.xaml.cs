using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LtePdschView.xaml
    /// </summary>
    public partial class LtePdschView
    {
        public LtePdschView()
        {
            InitializeComponent();
        }
    }
}
