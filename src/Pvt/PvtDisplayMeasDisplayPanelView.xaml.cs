namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtDisplayMeasDisplayPanelView.xaml
    /// </summary>
    public partial class PvtDisplayMeasDisplayPanelView : View
    {
    }
}
