namespace Xsa.Presentation.Sem
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemSettingsPanelView.xaml
    /// </summary>
    public partial class SemSettingsPanelView : View
    {
    }
}
