using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoTimePanelView.xaml
    /// </summary>
    public partial class RhoTimePanelView : View
    {
    }
}
