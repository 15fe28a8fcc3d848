namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for StreamMark1PanelView.xaml
    /// </summary>
    public partial class StreamMark1PanelView : View
    {
    }
}
