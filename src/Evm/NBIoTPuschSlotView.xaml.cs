using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTPuschSlotView.xaml
    /// </summary>
    public partial class NBIoTPuschSlotView : View
    {
    }
}
