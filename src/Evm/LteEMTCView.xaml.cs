using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteEMTCView.xaml
    /// </summary>
    public partial class LteEMTCView : View
    {
    }
}
