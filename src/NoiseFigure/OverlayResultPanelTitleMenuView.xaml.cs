namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OverlayResultPanelTitleMenuView.xaml
    /// </summary>
    public partial class OverlayResultPanelTitleMenuView : View
    {
    }
}
