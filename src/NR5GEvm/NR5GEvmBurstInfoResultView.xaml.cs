using Keysight.XFramework.Controls;

namespace Xsa.Presentation.NR5GEvm
{
    /// <summary>
    /// Interaction logic for NR5GEvmBurstInfoResultView.xaml
    /// </summary>
    public partial class NR5GEvmBurstInfoResultView : View
    {
    }
}
