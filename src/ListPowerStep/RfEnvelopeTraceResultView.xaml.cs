/*
 * Code-behind for the trace result view; the constructor loads its XAML.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.ListPowerStep
{
    public partial class RfEnvelopeTraceResultView : View
    {
        public RfEnvelopeTraceResultView()
        {
            InitializeComponent();
        }
    }
}
