using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteBasicCtrlChView.xaml
    /// </summary>
    public partial class LteBasicCtrlChView : View
    {
    }
}
