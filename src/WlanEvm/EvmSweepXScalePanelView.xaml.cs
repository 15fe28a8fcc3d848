using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmSweepXScalePanelView.xaml
    /// </summary>
    public partial class EvmSweepXScalePanelView : View
    {
    }
}
