using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LtePucchSlotView.xaml
    /// </summary>
    public partial class LtePucchSlotView : View
    {
    }
}
