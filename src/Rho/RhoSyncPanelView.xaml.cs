using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoSyncPanelView.xaml
    /// </summary>
    public partial class RhoSyncPanelView : View
    {
    }
}
