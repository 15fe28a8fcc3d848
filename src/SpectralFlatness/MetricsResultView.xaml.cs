namespace Xsa.Presentation.SpectralFlatness
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MetricsResultView.xaml
    /// </summary>
    public partial class MetricsResultView : View
    {
    }
}
