using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteCcSettingsView.xaml
    /// </summary>
    public partial class LteCcSettingsView : View
    {
    }
}
