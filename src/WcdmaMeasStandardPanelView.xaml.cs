namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for WcdmaMeasStandardPanelView.xaml
    /// </summary>
    public partial class WcdmaMeasStandardPanelView : View
    {
    }
}
