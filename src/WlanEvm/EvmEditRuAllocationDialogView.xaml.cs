using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmEditRuAllocationDialogView.xaml
    /// </summary>
    public partial class EvmEditRuAllocationDialogView : View
    {
    }
}
