namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IQGateSettingsPanelView.xaml
    /// </summary>
    public partial class IQGateSettingsPanelView : View
    {
    }
}
