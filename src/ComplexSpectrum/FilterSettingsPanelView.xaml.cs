namespace Xsa.Presentation.ComplexSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FilterSettingsPanelView.xaml
    /// </summary>
    public partial class FilterSettingsPanelView : View
    {
    }
}
