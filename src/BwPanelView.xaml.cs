namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for BwPanelView.xaml
    /// </summary>
    public partial class BwPanelView : View
    {
    }
}
