namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LimitPropertyPanelView.xaml
    /// </summary>
    public partial class LimitPropertyPanelView : View
    {
    }
}
