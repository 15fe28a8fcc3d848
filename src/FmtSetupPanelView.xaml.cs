namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FmtSetupPanelView.xaml
    /// </summary>
    public partial class FmtSetupPanelView : View
    {
    }
}
