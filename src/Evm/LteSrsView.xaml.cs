using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteSrsView.xaml
    /// </summary>
    public partial class LteSrsView : View
    {
    }
}
