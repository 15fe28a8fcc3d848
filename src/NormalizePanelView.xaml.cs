namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NormalizePanelView.xaml
    /// </summary>
    public partial class NormalizePanelView : View
    {
    }
}
