namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NfigTraceControlPanelView.xaml
    /// </summary>
    public partial class NfigTraceControlPanelView : View
    {
    }
}
