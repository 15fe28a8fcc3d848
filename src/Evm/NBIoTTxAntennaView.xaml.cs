using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTTxAntennaView.xaml
    /// </summary>
    public partial class NBIoTTxAntennaView : View
    {
    }
}
