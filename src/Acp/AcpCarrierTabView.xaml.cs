namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpCarrierTabView.xaml
    /// </summary>
    public partial class AcpCarrierTabView : View
    {
    }
}
