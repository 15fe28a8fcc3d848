using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmSettingsPanelView.xaml
    /// </summary>
    public partial class EvmSettingsPanelView : View
    {
    }
}
