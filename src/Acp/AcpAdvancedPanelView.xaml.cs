namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpAdvancedPanelView.xaml
    /// </summary>
    public partial class AcpAdvancedPanelView : View
    {
    }
}
