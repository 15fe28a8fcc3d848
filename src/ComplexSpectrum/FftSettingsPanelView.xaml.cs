namespace Xsa.Presentation.ComplexSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FftSettingsPanelView.xaml
    /// </summary>
    public partial class FftSettingsPanelView : View
    {
    }
}
