namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CustomOfdmMetricsResultView.xaml
    /// </summary>
    public partial class CustomOfdmMetricsResultView : View
    {
    }
}
