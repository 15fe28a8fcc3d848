namespace Xsa.Presentation.Audio
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SettingsPanelView.xaml
    /// </summary>
    public partial class SettingsPanelView : View
    {
    }
}
