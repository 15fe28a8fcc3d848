namespace Xsa.Presentation.SpuriousEmission
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpurBandwidthTabView.xaml
    /// </summary>
    public partial class SpurBandwidthTabView : View
    {
    }
}
