using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for OptionalPolarMetricsResultView.xaml
    /// </summary>
    public partial class OptionalPolarMetricsResultView : View
    {
    }
}
