using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteOtherCtrlChView.xaml
    /// </summary>
    public partial class LteOtherCtrlChView : View
    {
    }
}
