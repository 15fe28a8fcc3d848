using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for OfdmPolarMetricsView.xaml
    /// </summary>
    public partial class OfdmPolarMetricsView : View
    {
    }
}
