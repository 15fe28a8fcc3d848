namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PowerMeterPanelView.xaml
    /// </summary>
    public partial class PowerMeterPanelView : View
    {
    }
}
