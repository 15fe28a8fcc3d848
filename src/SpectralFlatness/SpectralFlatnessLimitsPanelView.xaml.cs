namespace Xsa.Presentation.SpectralFlatness
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpectralFlatnessLimitsPanelView.xaml
    /// </summary>
    public partial class SpectralFlatnessLimitsPanelView : View
    {
    }
}
