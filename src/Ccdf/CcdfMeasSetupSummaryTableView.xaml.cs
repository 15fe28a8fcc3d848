/*
 * Code-behind for the CCDF measurement setup summary table view; its constructor contains no
 * logic.
 */
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// Interaction logic for CcdfMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class CcdfMeasSetupSummaryTableView:Keysight.XFramework.Controls.View
    {
        public CcdfMeasSetupSummaryTableView()
        {
        }
        
    }
}
