namespace Xsa.Presentation.Txp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxPowerMeasMethodPanelView.xaml
    /// </summary>
    public partial class TxPowerMeasMethodPanelView : View
    {
    }
}
