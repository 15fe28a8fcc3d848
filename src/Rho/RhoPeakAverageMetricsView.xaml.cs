using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoPeakAverageMetricsView.xaml
    /// </summary>
    public partial class RhoPeakAverageMetricsView : View
    {
    }
}
