namespace Xsa.Presentation.MonitorSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MonCarrierInfoView.xaml
    /// </summary>
    public partial class MonCarrierInfoView : View
    {
    }
}
