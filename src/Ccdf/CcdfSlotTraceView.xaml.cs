/*
 * Code-behind for the CCDF slot trace view; its constructor only calls InitializeComponent.
 */
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Ccdf
{    
    public partial class CcdfSlotTraceView : Keysight.XFramework.Controls.View
    {
        public CcdfSlotTraceView()
        {
            InitializeComponent();
        }
    }
}
