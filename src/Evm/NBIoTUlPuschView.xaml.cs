using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTUlPuschView.xaml
    /// </summary>
    public partial class NBIoTUlPuschView : View
    {
    }
}
