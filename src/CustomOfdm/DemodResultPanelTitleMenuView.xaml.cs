namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DemodResultPanelTitleMenuView.xaml
    /// </summary>
    public partial class DemodResultPanelTitleMenuView : View
    {
    }
}
