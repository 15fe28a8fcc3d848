namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxBasicShortMetricView.xaml
    /// </summary>
    public partial class TxBasicShortMetricView : View
    {
    }
}
