namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TraceLimitPropertyPanelView.xaml
    /// </summary>
    public partial class TraceLimitPropertyPanelView : View
    {
    }
}
