namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GateSettingsPanelView.xaml
    /// </summary>
    public partial class GateSettingsPanelView : View
    {
    }
}
