namespace Xsa.Presentation.MonitorSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrMonCarrierInfoView.xaml
    /// </summary>
    public partial class MsrMonCarrierInfoView : View
    {
    }
}
