using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmTimeDialogView.xaml
    /// </summary>
    public partial class EvmTimeDialogView : View
    {
    }
}
