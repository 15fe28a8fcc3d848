namespace Xsa.Presentation.MonitorSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MonMeasDisplayView.xaml
    /// </summary>
    public partial class MonMeasDisplayView : View
    {
    }
}
