namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxBasicQuadMetricView.xaml
    /// </summary>
    public partial class TxBasicQuadMetricView : View
    {
    }
}
