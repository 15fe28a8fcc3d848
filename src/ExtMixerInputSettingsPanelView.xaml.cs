namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ExtMixerInputSettingsPanelView.xaml
    /// </summary>
    public partial class ExtMixerInputSettingsPanelView : View
    {
    }
}
