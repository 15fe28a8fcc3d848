namespace Xsa.Presentation.ComplexSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpectrumResultView.xaml
    /// </summary>
    public partial class SpectrumResultView : View
    {
    }
}
