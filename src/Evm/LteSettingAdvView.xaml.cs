using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteSettingAdvView.xaml
    /// </summary>
    public partial class LteSettingAdvView : View
    {
    }
}
