namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DetectorPanelView.xaml
    /// </summary>
    public partial class DetectorPanelView : View
    {
    }
}
