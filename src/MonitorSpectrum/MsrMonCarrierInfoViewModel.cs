using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MonitorSpectrum;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <summary>
    /// The Monitor Spectrum Carrier Info View Model
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(MsrMonCarrierInfoView))]
    internal sealed class MsrMonCarrierInfoViewModel : ResultViewModelEx
    {
        #region Private Data Members

        /// <summary>
        /// Rfbw table key
        /// </summary>
        private const string RFBWTableKey = "RFBWTable";

        /// <summary>
        /// Subblock table key
        /// </summary>
        private const string SubblockTableKey = "SubblockTable";

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets local rfbw table
        /// </summary>
        public LocalDataTable RFBWTable
        {
            // The cast assumes AddRFBWTable has already stored a LocalDataTable under this key;
            // reading earlier fails.
            get { return (LocalDataTable)this.Values[RFBWTableKey]; }
        }

        /// <summary>
        /// Gets local subblock table
        /// </summary>
        public LocalDataTable SubblockTable
        {
            get { return (LocalDataTable)this.Values[SubblockTableKey]; }
        }

        /// <summary>
        /// Gets the Carrier Info Table View Model
        /// </summary>
        public MsrCarrierInfoTableViewModel CarrierInfoTable { get; }
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="MsrMonCarrierInfoViewModel"/> class
        /// </summary>
        /// <param name="viewData">The view data</param>
        /// <param name="parent">The parent</param>
        /// <param name="locator">The view locator</param>
        public MsrMonCarrierInfoViewModel(IViewDataEx viewData, ViewModelBase parent, Locator locator)
            : base(viewData, parent, locator, parent.ServiceContext)
        {
            // Initialize runs before the tables are added, because the table methods add values
            // and then read them back through the properties.
            this.Initialize();

            this.AddChild(this.CarrierInfoTable = new MsrCarrierInfoTableViewModel(viewData, this, this.ViewLocator.CreateChild("CarrierInfo")), true, false);
            // The carrier power column is hidden in this view.
            this.CarrierInfoTable.GetColumn("CarrierPower").IsVisible = false;
            this.AddRFBWTable();
            this.AddSubblockTable();

            // Set title to carrier info
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.CarrierInfo);

            // Set window name to carrier info
            this.Name.GetFunction = SoftpanelResources.Methods.CarrierInfo;
        }
        #endregion

        #region Table Initialization

        /// <summary>
        /// Adds rfbw table.
        /// </summary>
        private void AddRFBWTable()
        {
            // The table has exactly two rows: row 0 is the RF bandwidth, row 1 is its center
            // frequency.
            this.AddValue(new LocalDataTable(RFBWTableKey)
            {
                RowCountFunction = () => 2
            });

            // The table must be added before columns, because RFBWTable looks it up by key.
            this.RFBWTable.AddColumn(new TableResultColumn("Header")
            {
                GetFunction = GetRFBWHeader
            });

            this.RFBWTable.AddColumn(new TableResultColumn("Value")
            {
                GetFunction = this.GetRFBWValue
            });
        }

        /// <summary>
        /// Gets rfbw header
        /// </summary>
        /// <param name="rowIndex">The row index</param>
        /// <returns>RFBW header</returns>
        private static string GetRFBWHeader(int rowIndex)
        {
            // Any row other than 0 gets the center-frequency header, matching the two-row count.
            return (rowIndex == 0) ? SoftpanelResources.RF : SoftpanelResources.RFBWCenter;
        }

        /// <summary>
        /// Gets rfbw value
        /// </summary>
        /// <param name="rowIndex">The row index</param>
        /// <returns>RFBW value</returns>
        private string GetRFBWValue(int rowIndex)
        {
            double value = double.NaN;

            // Rows outside 0 and 1 keep NaN, which the formatter shows without a unit.
            switch (rowIndex)
            {
                case 0: value = MsrEntireCarrierInfo.RFBW; break;
                case 1: value = MsrEntireCarrierInfo.RFBWCenterFrequency; break;
            }

            return GetFourDigitsString(value);
        }

        /// <summary>
        /// Adds subblock table.
        /// </summary>
        private void AddSubblockTable()
        {
            // Three rows: row 0 is the sub-block gap, rows 1 and 2 are the bandwidths of
            // sub-blocks 1 and 2.
            this.AddValue(new LocalDataTable(SubblockTableKey)
            {
                RowCountFunction = () => 3
            });

            this.SubblockTable.AddColumn(new TableResultColumn("Header")
            {
                GetFunction = GetSubblockHeader
            });

            this.SubblockTable.AddColumn(new TableResultColumn("Value")
            {
                GetFunction = this.GetSubblockValue
            });
        }

        /// <summary>
        /// Gets subblock header
        /// </summary>
        /// <param name="rowIndex">The row index</param>
        /// <returns>Subblock header</returns>
        private static string GetSubblockHeader(int rowIndex)
        {
            switch (rowIndex)
            {
                case 1: return SoftpanelResources.SubBlock1BW;
                case 2: return SoftpanelResources.SubBlock2BW;
                // Row 0 falls to the default, so the gap header must stay first to match
                // GetSubblockValue.
                default: return SoftpanelResources.SubBlockGap;
            }
        }

        /// <summary>
        /// Gets subblock value
        /// </summary>
        /// <param name="rowIndex">The row index</param>
        /// <returns>Subblock value</returns>
        private string GetSubblockValue(int rowIndex)
        {
            double value = double.NaN;

            switch (rowIndex)
            {
                // Only the gap after sub-block 1 is shown, as a two-sub-block layout has a single
                // gap.
                case 0: value = MsrEntireCarrierInfo.SubBlockGap(1); break;
                case 1: value = MsrEntireCarrierInfo.SubBlockBw(1); break;
                case 2: value = MsrEntireCarrierInfo.SubBlockBw(2); break;
            }

            return GetFourDigitsString(value);
        }

        /// <summary>
        /// Gets four digits string.
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>Four digits string.</returns>
        private static string GetFourDigitsString(double value)
        {
            // A frequency unit is appended only for a real number; NaN is formatted alone so no
            // unit follows it.
            if (!double.IsNaN(value))
            {
                return NumericStringFormatter.ToFourDigitsStringWithNanHandling(value, true) + " " + NumericStringFormatter.FreqUnitString(value);
            }

            return NumericStringFormatter.ToFourDigitsStringWithNanHandling(value, true);
        }
        #endregion
    }
}
