namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CopyExchangePanelView.xaml
    /// </summary>
    public partial class CopyExchangePanelView : View
    {
    }
}
