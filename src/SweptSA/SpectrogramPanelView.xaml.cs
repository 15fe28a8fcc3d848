namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpectrogramPanelView.xaml
    /// </summary>
    public partial class SpectrogramPanelView : View
    {
    }
}
