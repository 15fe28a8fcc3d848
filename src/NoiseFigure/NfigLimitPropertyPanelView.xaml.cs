namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NfigLimitPropertyPanelView.xaml
    /// </summary>
    public partial class NfigLimitPropertyPanelView : View
    {
    }
}
