using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmCompensationPanelView.xaml
    /// </summary>
    public partial class EvmCompensationPanelView : View
    {
    }
}
