using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteSyncAdvView.xaml
    /// </summary>
    public partial class LteSyncAdvView : View
    {
    }
}
