namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AudioInputSettingsPanelView.xaml
    /// </summary>
    public partial class AudioInputSettingsPanelView : View
    {
    }
}
