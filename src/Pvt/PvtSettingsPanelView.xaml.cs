namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtSettingsPanelView.xaml
    /// </summary>
    public partial class PvtSettingsPanelView : View
    {
    }
}
