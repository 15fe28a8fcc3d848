namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NfigFormatPanelView.xaml
    /// </summary>
    public partial class NfigFormatPanelView : View
    {
    }
}
