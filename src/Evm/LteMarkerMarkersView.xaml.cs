using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteMarkerMarkersView.xaml
    /// </summary>
    public partial class LteMarkerMarkersView : View
    {
    }
}
