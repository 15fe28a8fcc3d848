namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpSettingsPanelView.xaml
    /// </summary>
    public partial class ChpSettingsPanelView : View
    {
    }
}
