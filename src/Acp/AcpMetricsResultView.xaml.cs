namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpMetricsResultView.xaml
    /// </summary>
    public partial class AcpMetricsResultView : View
    {
    }
}
