namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for YScalePanelView.xaml
    /// </summary>
    public partial class YScalePanelView : View
    {
    }
}
