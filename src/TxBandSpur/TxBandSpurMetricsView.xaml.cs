namespace Xsa.Presentation.TxBandSpur
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxBandSpurMetricsView.xaml
    /// </summary>
    public partial class TxBandSpurMetricsView : View
    {
    }
}
