namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IqInputSettingsPanelView.xaml
    /// </summary>
    public partial class IqInputSettingsPanelView : View
    {
    }
}
