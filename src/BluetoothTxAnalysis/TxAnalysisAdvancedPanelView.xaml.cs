namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxAnalysisAdvancedPanelView.xaml
    /// </summary>
    public partial class TxAnalysisAdvancedPanelView : View
    {
    }
}
