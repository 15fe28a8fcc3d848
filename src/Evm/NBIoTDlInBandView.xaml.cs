using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTDlInBandView.xaml
    /// </summary>
    public partial class NBIoTDlInBandView : View
    {
    }
}
