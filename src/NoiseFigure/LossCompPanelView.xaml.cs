namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LossCompPanelView.xaml
    /// </summary>
    public partial class LossCompPanelView : View
    {
    }
}
