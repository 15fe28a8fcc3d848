namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxAnalysisLimitsPanelView.xaml
    /// </summary>
    public partial class TxAnalysisLimitsPanelView : View
    {
    }
}
