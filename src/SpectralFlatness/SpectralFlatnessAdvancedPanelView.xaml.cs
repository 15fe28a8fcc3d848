namespace Xsa.Presentation.SpectralFlatness
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpectralFlatnessAdvancedPanelView.xaml
    /// </summary>
    public partial class SpectralFlatnessAdvancedPanelView : View
    {
    }
}
