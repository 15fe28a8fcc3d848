namespace Xsa.Presentation.Txp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TxPowerSettingsPanelView.xaml
    /// </summary>
    public partial class TxPowerSettingsPanelView : View
    {
    }
}
