namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ZigBeeMeasStandardPanelView.xaml
    /// </summary>
    public partial class ZigBeeMeasStandardPanelView : View
    {
    }
}
