namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PowerSensorPanelView.xaml
    /// </summary>
    public partial class PowerSensorPanelView : View
    {
    }
}
