namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxEdrQuadMetricView.xaml
    /// </summary>
    public partial class TxEdrQuadMetricView : View
    {
    }
}
