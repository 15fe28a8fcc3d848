namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TuneListenPanelView.xaml
    /// </summary>
    public partial class TuneListenPanelView : View
    {
    }
}
