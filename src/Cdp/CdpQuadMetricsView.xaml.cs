using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Interaction logic for CdpQuadMetricsView.xaml
    /// </summary>
    public partial class CdpQuadMetricsView : View
    {
    }
}
