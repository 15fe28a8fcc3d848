using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Interaction logic for CdpAdvancedSyncTabView.xaml
    /// </summary>
    public partial class CdpAdvancedSyncTabView : View
    {
    }
}
