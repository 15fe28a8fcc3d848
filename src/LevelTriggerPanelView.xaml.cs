namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LevelTriggerPanelView.xaml
    /// </summary>
    public partial class LevelTriggerPanelView : View
    {
    }
}
