namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InBandEmissionsSpectrumView.xaml
    /// </summary>
    public partial class InBandEmissionsSpectrumView : View
    {
    }
}
