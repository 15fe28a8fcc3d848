namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChannelLayerTabView.xaml
    /// </summary>
    public partial class ChannelLayerTabView : View
    {
    }
}
