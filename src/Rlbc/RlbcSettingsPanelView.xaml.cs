namespace Xsa.Presentation.Rlbc
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RlbcSettingsPanelView.xaml
    /// </summary>
    public partial class RlbcSettingsPanelView : View
    {
    }
}
