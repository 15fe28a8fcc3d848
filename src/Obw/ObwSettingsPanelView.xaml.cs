namespace Xsa.Presentation.Obw
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ObwSettingsPanelView.xaml
    /// </summary>
    public partial class ObwSettingsPanelView : View
    {
    }
}
