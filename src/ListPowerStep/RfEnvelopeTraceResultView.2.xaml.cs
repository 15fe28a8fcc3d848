using Keysight.XFramework.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.ListPowerStep
{
    public partial class RfEnvelopeTraceResultView : View
    { }
}
