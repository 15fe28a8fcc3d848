namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CaptureTimeDiagramView.xaml
    /// </summary>
    public partial class CaptureTimeDiagramView : View
    {
    }
}
