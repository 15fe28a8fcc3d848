namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxWaveformView.xaml
    /// </summary>
    public partial class TxWaveformView : View
    {
    }
}
