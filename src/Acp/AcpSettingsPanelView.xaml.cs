namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpSettingsPanelView.xaml
    /// </summary>
    public partial class AcpSettingsPanelView : View
    {
    }
}
