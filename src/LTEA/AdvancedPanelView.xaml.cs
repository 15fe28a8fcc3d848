namespace Xsa.Presentation.LTEA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AdvancedPanelView.xaml
    /// </summary>
    public partial class AdvancedPanelView : View
    {
    }
}
