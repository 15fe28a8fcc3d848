namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxBasicMetricView.xaml
    /// </summary>
    public partial class TxBasicMetricView : View
    {
    }
}
