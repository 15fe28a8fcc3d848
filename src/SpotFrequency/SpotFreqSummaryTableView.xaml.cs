/*
 * Code-behind for the summary table dialog; it only loads its markup.
 */
namespace Xsa.Presentation.SpotFrequency {

    using Keysight.XFramework.Controls;

    public partial class SpotFreqSummaryTableView : View
    {
        public SpotFreqSummaryTableView()
        {
            InitializeComponent();
        }
    }
}
