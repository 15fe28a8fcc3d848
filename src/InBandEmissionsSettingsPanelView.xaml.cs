namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InBandEmissionsSettingsPanelView.xaml
    /// </summary>
    public partial class InBandEmissionsSettingsPanelView : View
    {
    }
}
