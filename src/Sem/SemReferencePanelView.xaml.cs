namespace Xsa.Presentation.Sem
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemReferencePanelView.xaml
    /// </summary>
    public partial class SemReferencePanelView : View
    {
    }
}
