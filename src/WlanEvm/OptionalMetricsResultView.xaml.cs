using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for OptionalMetricsResultView.xaml
    /// </summary>
    public partial class OptionalMetricsResultView : View
    {
    }
}
