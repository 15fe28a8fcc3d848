namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpOffsetTabView.xaml
    /// </summary>
    public partial class AcpOffsetTabView : View
    {
    }
}
