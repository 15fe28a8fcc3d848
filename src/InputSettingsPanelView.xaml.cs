namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InputSettingsPanelView.xaml
    /// </summary>
    public partial class InputSettingsPanelView : View
    {
    }
}
