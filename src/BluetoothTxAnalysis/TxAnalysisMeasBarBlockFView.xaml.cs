namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxAnalysisMeasBarBlockFView.xaml
    /// </summary>
    public partial class TxAnalysisMeasBarBlockFView : View
    {
    }
}
