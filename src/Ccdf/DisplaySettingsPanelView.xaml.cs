namespace Xsa.Presentation.Ccdf
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DisplaySettingsPanelView.xaml
    /// </summary>
    public partial class DisplaySettingsPanelView : View
    {
    }
}
