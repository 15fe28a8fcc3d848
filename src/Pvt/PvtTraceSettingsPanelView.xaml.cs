namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtTraceSettingsPanelView.xaml
    /// </summary>
    public partial class PvtTraceSettingsPanelView : View
    {
    }
}
