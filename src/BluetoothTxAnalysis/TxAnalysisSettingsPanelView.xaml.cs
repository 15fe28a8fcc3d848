namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxAnalysisSettingsPanelView.xaml
    /// </summary>
    public partial class TxAnalysisSettingsPanelView : View
    {
    }
}
