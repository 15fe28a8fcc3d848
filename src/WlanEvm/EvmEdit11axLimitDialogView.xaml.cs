using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmEdit11axLimitDialogView.xaml
    /// </summary>
    public partial class EvmEdit11axLimitDialogView : View
    {
    }
}
