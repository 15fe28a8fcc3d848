namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DisplayViewPanelView.xaml
    /// </summary>
    public partial class DisplayViewPanelView : View
    {
    }
}
