using Keysight.XFramework.Controls;

namespace Xsa.Presentation.NR5GEvm
{
    /// <summary>
    /// Interaction logic for NR5GEvmMetricsResultView.xaml
    /// </summary>
    public partial class NR5GEvmMetricsResultView : View
    {
    }
}
