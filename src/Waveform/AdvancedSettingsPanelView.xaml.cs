namespace Xsa.Presentation.Waveform
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AdvancedSettingsPanelView.xaml
    /// </summary>
    public partial class AdvancedSettingsPanelView : View
    {
    }
}
