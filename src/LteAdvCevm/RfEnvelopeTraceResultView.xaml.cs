using System.Windows;
using Keysight.XFramework.Controls;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.LteAdvCevm
{
    public partial class RfEnvelopeTraceResultView : View
    {
        /// <summary>
        /// Adds no setup here; the graph is the markup's TraceControl element.
        /// </summary>
        public RfEnvelopeTraceResultView()
        {
        }
    }
}
