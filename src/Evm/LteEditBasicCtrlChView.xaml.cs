using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteEditBasicCtrlChView.xaml
    /// </summary>
    public partial class LteEditBasicCtrlChView : View
    {
    }
}
