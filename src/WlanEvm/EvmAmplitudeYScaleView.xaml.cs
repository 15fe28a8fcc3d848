using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for EvmAmplitudeYScaleView.xaml
    /// </summary>
    public partial class EvmAmplitudeYScaleView : View
    {
    }
}
