namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxEdrMetricView.xaml
    /// </summary>
    public partial class TxEdrMetricView : View
    {
    }
}
