namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TriggerSourcePanelView.xaml
    /// </summary>
    public partial class TriggerSourcePanelView : View
    {
    }
}
