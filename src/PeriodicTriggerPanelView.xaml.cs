namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PeriodicTriggerPanelView.xaml
    /// </summary>
    public partial class PeriodicTriggerPanelView : View
    {
    }
}
