namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxEnvelopeView.xaml
    /// </summary>
    public partial class TxEnvelopeView : View
    {
    }
}
