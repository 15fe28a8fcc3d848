using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteXScalePanelView.xaml
    /// </summary>
    public partial class LteXScalePanelView : View
    {
    }
}
