/*
 * Code-behind for the trace view; its constructor only loads the markup.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Chp
{
    public partial class ChpTraceView : View
    {
        public ChpTraceView()
        {
            InitializeComponent();
        }
    }
}
