namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for BluetoothMeasStandardPanelView.xaml
    /// </summary>
    public partial class BluetoothMeasStandardPanelView : View
    {
    }
}
