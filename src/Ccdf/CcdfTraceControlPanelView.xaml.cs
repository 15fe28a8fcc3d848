/*
 * Code-behind for the CCDF trace control panel view, with an empty constructor and no logic.
 */
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{    
    /// <summary>
    /// Interaction logic for CcdfTraceControlPanelView.xaml
    /// </summary>
    public partial class CcdfTraceControlPanelView : Keysight.XFramework.Controls.View
    {
        public CcdfTraceControlPanelView()
        {
        }
    }
}
