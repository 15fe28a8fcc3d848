using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTDlUserChSummaryView.xaml
    /// </summary>
    public partial class NBIoTDlUserChSummaryView : View
    {
    }
}
