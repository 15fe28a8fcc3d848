using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmMeasSetupSummaryCommonTabView.xaml
    /// </summary>
    public partial class EvmMeasSetupSummaryCommonTabView : View
    {
    }
}
