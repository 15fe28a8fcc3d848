namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OverlaidTracesMarkerTableView.xaml
    /// </summary>
    public partial class OverlaidTracesMarkerTableView : View
    {
    }
}
