using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmLimitsPanelView.xaml
    /// </summary>
    public partial class EvmLimitsPanelView : View
    {
    }
}
