namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for WcdmaChannelLayerPanelView.xaml
    /// </summary>
    public partial class WcdmaChannelLayerPanelView : View
    {
    }
}
