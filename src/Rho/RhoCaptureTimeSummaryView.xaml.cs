using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoCaptureTimeSummaryView.xaml
    /// </summary>
    public partial class RhoCaptureTimeSummaryView : View
    {
    }
}
