namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ServiceDiagnosticsPanelView.xaml
    /// </summary>
    public partial class ServiceDiagnosticsPanelView : View
    {
    }
}
