using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTOtherCtrlChView.xaml
    /// </summary>
    public partial class NBIoTOtherCtrlChView : View
    {
    }
}
