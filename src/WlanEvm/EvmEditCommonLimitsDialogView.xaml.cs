using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmEditCommonLimitsDialogView.xaml
    /// </summary>
    public partial class EvmEditCommonLimitsDialogView : View
    {
    }
}
