using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Interaction logic for CdpMeasDisplayView.xaml
    /// </summary>
    public partial class CdpMeasDisplayView : View
    {
    }
}
