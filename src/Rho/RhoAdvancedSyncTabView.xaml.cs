using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoAdvancedSyncTabView.xaml
    /// </summary>
    public partial class RhoAdvancedSyncTabView : View
    {
    }
}
