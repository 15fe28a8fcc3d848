using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoPolarMetricsView.xaml
    /// </summary>
    public partial class RhoPolarMetricsView : View
    {
    }
}
