namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TvTriggerPanelView.xaml
    /// </summary>
    public partial class TvTriggerPanelView : View
    {
    }
}
