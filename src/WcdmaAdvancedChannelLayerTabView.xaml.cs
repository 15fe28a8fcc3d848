namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for WcdmaAdvancedChannelLayerTabView.xaml
    /// </summary>
    public partial class WcdmaAdvancedChannelLayerTabView : View
    {
    }
}
