using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for NBIoTUlUserChSummaryView.xaml
    /// </summary>
    public partial class NBIoTUlUserChSummaryView : View
    {
    }
}
