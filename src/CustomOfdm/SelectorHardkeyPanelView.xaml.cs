namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SelectorHardkeyPanelView.xaml
    /// </summary>
    public partial class SelectorHardkeyPanelView : View
    {
    }
}
