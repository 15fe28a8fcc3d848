namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FmtTriggerPanelView.xaml
    /// </summary>
    public partial class FmtTriggerPanelView : View
    {
    }
}
