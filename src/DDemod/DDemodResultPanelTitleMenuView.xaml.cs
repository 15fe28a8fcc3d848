namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DDemodResultPanelTitleMenuView.xaml
    /// </summary>
    public partial class DDemodResultPanelTitleMenuView : View
    {
    }
}
