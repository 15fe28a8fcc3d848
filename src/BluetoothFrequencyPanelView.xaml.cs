namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for BluetoothFrequencyPanelView.xaml
    /// </summary>
    public partial class BluetoothFrequencyPanelView : View
    {
    }
}
