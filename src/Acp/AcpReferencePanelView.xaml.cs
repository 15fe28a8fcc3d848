namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpReferencePanelView.xaml
    /// </summary>
    public partial class AcpReferencePanelView : View
    {
    }
}
