using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Interaction logic for CdpMetricsBtsView.xaml
    /// </summary>
    public partial class CdpMetricsBtsView : View
    {
    }
}
