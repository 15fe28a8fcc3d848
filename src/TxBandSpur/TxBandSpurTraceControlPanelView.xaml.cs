namespace Xsa.Presentation.TxBandSpur
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxBandSpurTraceControlPanelView.xaml
    /// </summary>
    public partial class TxBandSpurTraceControlPanelView : View
    {
    }
}
