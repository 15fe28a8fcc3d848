using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteTxAntennaView.xaml
    /// </summary>
    public partial class LteTxAntennaView : View
    {
    }
}
