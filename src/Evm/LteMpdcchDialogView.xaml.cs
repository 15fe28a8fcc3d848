using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteMpdcchDialogView.xaml
    /// </summary>
    public partial class LteMpdcchDialogView : View
    {
    }
}
