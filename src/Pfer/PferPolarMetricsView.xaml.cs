namespace Xsa.Presentation.Pfer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PferPolarMetricsView.xaml
    /// </summary>
    public partial class PferPolarMetricsView : View
    {
    }
}
