using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Interaction logic for WcdmaSyncPanelView.xaml
    /// </summary>
    public partial class WcdmaSyncPanelView : View
    {
    }
}
