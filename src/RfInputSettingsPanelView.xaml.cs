namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RfInputSettingsPanelView.xaml
    /// </summary>
    public partial class RfInputSettingsPanelView : View
    {
    }
}
