namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CalSetupPanelView.xaml
    /// </summary>
    public partial class CalSetupPanelView : View
    {
    }
}
