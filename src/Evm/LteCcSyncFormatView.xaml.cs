using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteCcSyncFormatView.xaml
    /// </summary>
    public partial class LteCcSyncFormatView : View
    {
    }
}
