namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FilterPanelView.xaml
    /// </summary>
    public partial class FilterPanelView : View
    {
    }
}
