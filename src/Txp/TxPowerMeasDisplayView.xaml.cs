namespace Xsa.Presentation.Txp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxPowerMeasDisplayView.xaml
    /// </summary>
    public partial class TxPowerMeasDisplayView : View
    {
    }
}
