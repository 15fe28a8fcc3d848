using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmMeasSetupSummaryElseTabView.xaml
    /// </summary>
    public partial class EvmMeasSetupSummaryElseTabView : View
    {
    }
}
