namespace Xsa.Presentation.SpectralFlatness
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpectralFlatnessMeasDisplayView.xaml
    /// </summary>
    public partial class SpectralFlatnessMeasDisplayView : View
    {
    }
}
