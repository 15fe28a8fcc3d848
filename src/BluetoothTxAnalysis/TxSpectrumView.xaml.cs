namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxSpectrumView.xaml
    /// </summary>
    public partial class TxSpectrumView : View
    {
    }
}
