namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GlobalPanelView.xaml
    /// </summary>
    public partial class GlobalPanelView : View
    {
    }
}
