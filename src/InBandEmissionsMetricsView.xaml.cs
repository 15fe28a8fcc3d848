namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InBandEmissionsMetricsView.xaml
    /// </summary>
    public partial class InBandEmissionsMetricsView : View
    {
    }
}
