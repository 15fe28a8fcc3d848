using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmAdvancedPanelView.xaml
    /// </summary>
    public partial class EvmAdvancedPanelView : View
    {
    }
}
