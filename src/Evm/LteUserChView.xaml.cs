using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteUserChView.xaml
    /// </summary>
    public partial class LteUserChView : View
    {
    }
}
