namespace Xsa.Presentation.SpectralFlatness
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpectralFlatnessSettingsPanelView.xaml
    /// </summary>
    public partial class SpectralFlatnessSettingsPanelView : View
    {
    }
}
