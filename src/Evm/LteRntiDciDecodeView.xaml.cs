using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteRntiDciDecodeView.xaml
    /// </summary>
    public partial class LteRntiDciDecodeView : View
    {
    }
}
