namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteAcpCarrierInfoView.xaml
    /// </summary>
    public partial class LteAcpCarrierInfoView : View
    {
    }
}
