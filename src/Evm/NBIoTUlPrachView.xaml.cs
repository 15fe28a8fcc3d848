using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTUlPrachView.xaml
    /// </summary>
    public partial class NBIoTUlPrachView : View
    {
    }
}
