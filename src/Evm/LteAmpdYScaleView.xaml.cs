using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteAmpdYScaleView.xaml
    /// </summary>
    public partial class LteAmpdYScaleView : View
    {
    }
}
