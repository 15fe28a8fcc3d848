namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NoiseSourcePanelView.xaml
    /// </summary>
    public partial class NoiseSourcePanelView : View
    {
    }
}
