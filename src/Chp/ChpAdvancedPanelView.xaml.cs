namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpAdvancedPanelView.xaml
    /// </summary>
    public partial class ChpAdvancedPanelView : View
    {
    }
}
