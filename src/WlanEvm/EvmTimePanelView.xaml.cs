using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmTimePanelView.xaml
    /// </summary>
    public partial class EvmTimePanelView : View
    {
    }
}
