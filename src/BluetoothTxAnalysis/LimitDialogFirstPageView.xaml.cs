namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LimitDialogFirstPageView.xaml
    /// </summary>
    public partial class LimitDialogFirstPageView : View
    {
    }
}
