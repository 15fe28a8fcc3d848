using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteDisplayPanelView.xaml
    /// </summary>
    public partial class LteDisplayPanelView : View
    {
    }
}
