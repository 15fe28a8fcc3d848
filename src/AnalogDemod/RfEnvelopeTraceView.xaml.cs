namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RfEnvelopeTraceView.xaml
    /// </summary>
    public partial class RfEnvelopeTraceView : View
    {
    }
}
