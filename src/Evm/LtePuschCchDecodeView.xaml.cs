using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LtePuschCchDecodeView.xaml
    /// </summary>
    public partial class LtePuschCchDecodeView : View
    {
    }
}
