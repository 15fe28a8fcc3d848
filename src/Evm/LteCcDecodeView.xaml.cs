using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteCcDecodeView.xaml
    /// </summary>
    public partial class LteCcDecodeView : View
    {
    }
}
