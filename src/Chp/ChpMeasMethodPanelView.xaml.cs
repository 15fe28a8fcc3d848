namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpMeasMethodPanelView.xaml
    /// </summary>
    public partial class ChpMeasMethodPanelView : View
    {
    }
}
