using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for SpectralFlatnessTimePanelView.xaml
    /// </summary>
    public partial class SpectralFlatnessTimePanelView : View
    {
    }
}
