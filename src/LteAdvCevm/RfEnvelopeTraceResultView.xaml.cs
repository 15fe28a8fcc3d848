using System.Windows;
using Keysight.XFramework.Controls;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.LteAdvCevm
{
    public partial class RfEnvelopeTraceResultView : View
    {
        /// <summary>
        /// Loads the markup; the graph is its TraceControl element.
        /// </summary>
        public RfEnvelopeTraceResultView()
        {
            InitializeComponent();
        }
    }
}
