using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for UserInfoSummaryMetricsResultView.xaml
    /// </summary>
    public partial class UserInfoSummaryMetricsResultView : View
    {
    }
}
