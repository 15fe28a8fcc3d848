namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for StreamMark2PanelView.xaml
    /// </summary>
    public partial class StreamMark2PanelView : View
    {
    }
}
