namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsCarrierInfoMetricsView.xaml
    /// </summary>
    public partial class OrfsCarrierInfoMetricsView : View
    {
    }
}
