namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasStandardPanelView.xaml
    /// </summary>
    public partial class MeasStandardPanelView : View
    {
    }
}
