using Keysight.XFramework.Controls;

namespace Xsa.Presentation.ListPowerStep
{
    public partial class RfEnvelopeMetricsView : View
    { }
}
