namespace Xsa.Presentation.Txp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxPowerTraceControlPanelView.xaml
    /// </summary>
    public partial class TxPowerTraceControlPanelView : View
    {
    }
}
