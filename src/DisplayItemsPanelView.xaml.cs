namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DisplayItemsPanelView.xaml
    /// </summary>
    public partial class DisplayItemsPanelView : View
    {
    }
}
