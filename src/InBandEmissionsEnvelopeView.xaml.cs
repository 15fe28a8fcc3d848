namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InBandEmissionsEnvelopeView.xaml
    /// </summary>
    public partial class InBandEmissionsEnvelopeView : View
    {
    }
}
