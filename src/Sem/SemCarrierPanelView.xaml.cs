namespace Xsa.Presentation.Sem.Views
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemCarrierPanelView.xaml
    /// </summary>
    public partial class SemCarrierPanelView : View
    {
    }
}
