using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmRuAllocationPanelView.xaml
    /// </summary>
    public partial class EvmRuAllocationPanelView : View
    {
    }
}
