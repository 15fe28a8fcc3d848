using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteCcChanProfileView.xaml
    /// </summary>
    public partial class LteCcChanProfileView : View
    {
    }
}
