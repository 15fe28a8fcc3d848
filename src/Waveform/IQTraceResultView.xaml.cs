namespace Xsa.Presentation.Waveform
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IQTraceResultView.xaml
    /// </summary>
    public partial class IQTraceResultView : View
    {
    }
}
