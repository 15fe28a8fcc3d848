namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MmrMeasDisplayPanelView.xaml
    /// </summary>
    public partial class MmrMeasDisplayPanelView : View
    {
    }
}
