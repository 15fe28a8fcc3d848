using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteEditCsiRsView.xaml
    /// </summary>
    public partial class LteEditCsiRsView : View
    {
    }
}
