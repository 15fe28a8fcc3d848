namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for WLANMeasStandardPanelView.xaml
    /// </summary>
    public partial class WLANMeasStandardPanelView : View
    {
    }
}
