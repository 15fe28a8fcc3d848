namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LimitDialogSecondPageView.xaml
    /// </summary>
    public partial class LimitDialogSecondPageView : View
    {
    }
}
