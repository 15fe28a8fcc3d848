namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpMeasDisplayView.xaml
    /// </summary>
    public partial class AcpMeasDisplayView : View
    {
    }
}
