using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteEditPrsMbmsView.xaml
    /// </summary>
    public partial class LteEditPrsMbmsView : View
    {
    }
}
