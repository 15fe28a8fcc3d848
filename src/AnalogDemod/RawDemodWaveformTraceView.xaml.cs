namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RawDemodWaveformTraceView.xaml
    /// </summary>
    public partial class RawDemodWaveformTraceView : View
    {
    }
}
