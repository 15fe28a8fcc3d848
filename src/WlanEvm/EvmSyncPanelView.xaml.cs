using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmSyncPanelView.xaml
    /// </summary>
    public partial class EvmSyncPanelView : View
    {
    }
}
