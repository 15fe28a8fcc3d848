using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for SignalBCommonMetricsResultView.xaml
    /// </summary>
    public partial class SignalBCommonMetricsResultView : View
    {
    }
}
