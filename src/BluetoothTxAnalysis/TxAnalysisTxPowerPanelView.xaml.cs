namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxAnalysisTxPowerPanelView.xaml
    /// </summary>
    public partial class TxAnalysisTxPowerPanelView : View
    {
    }
}
