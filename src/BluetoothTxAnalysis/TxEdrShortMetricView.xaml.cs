namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxEdrShortMetricView.xaml
    /// </summary>
    public partial class TxEdrShortMetricView : View
    {
    }
}
