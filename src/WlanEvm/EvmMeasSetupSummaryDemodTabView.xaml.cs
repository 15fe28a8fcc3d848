using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmMeasSetupSummaryDemodTabView.xaml
    /// </summary>
    public partial class EvmMeasSetupSummaryDemodTabView : View
    {
    }
}
