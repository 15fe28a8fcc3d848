using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteEditPdcchView.xaml
    /// </summary>
    public partial class LteEditPdcchView : View
    {
    }
}
