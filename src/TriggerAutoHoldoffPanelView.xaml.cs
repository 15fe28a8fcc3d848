namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TriggerAutoHoldoffPanelView.xaml
    /// </summary>
    public partial class TriggerAutoHoldoffPanelView : View
    {
    }
}
