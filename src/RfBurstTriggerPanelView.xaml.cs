namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RfBurstTriggerPanelView.xaml
    /// </summary>
    public partial class RfBurstTriggerPanelView : View
    {
    }
}
