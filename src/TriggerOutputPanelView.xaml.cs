namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TriggerOutputPanelView.xaml
    /// </summary>
    public partial class TriggerOutputPanelView : View
    {
    }
}
