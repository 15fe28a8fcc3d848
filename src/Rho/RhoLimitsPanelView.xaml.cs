using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoLimitsPanelView.xaml
    /// </summary>
    public partial class RhoLimitsPanelView : View
    {
    }
}
