using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTDlAllocView.xaml
    /// </summary>
    public partial class NBIoTDlAllocView : View
    {
    }
}
