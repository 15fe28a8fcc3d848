namespace Xsa.Presentation.Msr
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrCarrierConfigConfigureView.xaml
    /// </summary>
    public partial class MsrCarrierConfigConfigureView : View
    {
    }
}
