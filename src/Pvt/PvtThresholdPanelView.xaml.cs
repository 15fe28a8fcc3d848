namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtThresholdPanelView.xaml
    /// </summary>
    public partial class PvtThresholdPanelView : View
    {
    }
}
