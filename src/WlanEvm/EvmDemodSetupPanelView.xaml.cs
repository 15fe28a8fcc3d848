using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmDemodSetupPanelView.xaml
    /// </summary>
    public partial class EvmDemodSetupPanelView : View
    {
    }
}
