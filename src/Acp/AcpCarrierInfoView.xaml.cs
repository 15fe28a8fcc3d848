namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpCarrierInfoView.xaml
    /// </summary>
    public partial class AcpCarrierInfoView : View
    {
    }
}
