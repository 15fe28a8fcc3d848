using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for DsssPolarMetricsView.xaml
    /// </summary>
    public partial class DsssPolarMetricsView : View
    {
    }
}
