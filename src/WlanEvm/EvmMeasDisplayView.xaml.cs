using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmMeasDisplayView.xaml
    /// </summary>
    public partial class EvmMeasDisplayView : View
    {
    }
}
