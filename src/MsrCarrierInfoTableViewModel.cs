/*
 * Defines the view model behind MsrCarrierInfoTableView: one table, CarrierResults, with one row
 * per carrier and eight columns. The row count and most cell text are read on demand from
 * measurement data and from MsrEntireCarrierInfo.MsrCarrierInfoList, indexed by the zero-based row
 * number. A dependency on CarrierAllocation shows the subblock column only when allocation is
 * Subblock, and GetSubblock also returns empty cells in every other mode. GetColumn lets callers
 * reach a column through one of the public name constants.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// View model for msr carrier info table
    /// </summary>
    [View(typeof(MsrCarrierInfoTableView))]
    sealed class MsrCarrierInfoTableViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Name of carrier index column.
        /// </summary>
        public const string CarrierIndexColumnName = "CarrierIndex";

        /// <summary>
        /// Name of carrier power column.
        /// </summary>
        public const string CarrierPowerColumnName = "CarrierPower";

        /// <summary>
        /// Name of integ Bw column.
        /// </summary>
        public const string IntegBWColumnName = "IntegBW";

        /// <summary>
        /// Name of filter column.
        /// </summary>
        public const string FilterColumnName = "Filter";

        /// <summary>
        /// Name of Offset Frequency column.
        /// </summary>
        public const string OffsetFrequencyColumnName = "OffsetFrequency";

        /// <summary>
        /// Name of subblock column.
        /// </summary>
        public const string SubblockColumnName = "Subblock";

        /// <summary>
        /// Name of measure carrier column.
        /// </summary>
        public const string MeasureCarrierColumnName = "MeasureCarrier";

        /// <summary>
        /// Name of parameter set column.
        /// </summary>
        public const string ParameterSetColumnName = "ParameterSet";
        
        /// <summary>
        /// The carrier results table.
        /// </summary>
        public LocalDataTable CarrierResults { get; private set; }

        /// <summary>
        /// subblock column reference
        /// </summary>
        private TableResultColumn _subblockColumn;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public MsrCarrierInfoTableViewModel(IViewDataEx viewData,
            ViewModelBase parent, Locator locator) : base(viewData, parent, locator, parent.ServiceContext)
        {
            Initialize();

            // Runs whenever CarrierAllocation changes and makes the subblock column visible only
            // for CarrierAllocationType.Subblock. The column it writes to is the one that AddTable
            // stores in _subblockColumn.
            this.AddValue(new DependencyValue(Data, "SubblockColumnDependency", "CarrierAllocation")
            {
                ChangedAction = () => _subblockColumn.IsVisible = (Data.SafeGetValue<CarrierAllocationType>("CarrierAllocation")).Equals(CarrierAllocationType.Subblock)
            });
            AddTable();
        }

        /// <summary>
        /// AddTable
        /// </summary>
        private void AddTable()
        {
            // The row count is read live from NumOfCarriers, so the table follows that value
            // without being rebuilt. Every GetFunction below receives the zero-based row index.
            CarrierResults = new LocalDataTable("CarrierResults")
            {
                RowCountFunction = () => Data.SafeGetValue<int>("NumOfCarriers")
            };

            AddValue(CarrierResults);

            // Shows a one-based carrier number: row 0 shows 1 and row 3 shows 4.
            CarrierResults.AddColumn(new TableResultColumn(CarrierIndexColumnName)
            {
                GetFunction = i =>  i + 1
            });

            // Every row shows the fixed placeholder "---" and no measured power is read here.
            CarrierResults.AddColumn(new TableResultColumn(CarrierPowerColumnName)
            {
                LabelFunction = SoftpanelResources.Methods.CarrierPower,
                GetFunction = i => "---",
            });

            // Row i reads entry i of MsrCarrierInfoList, so the list must hold at least
            // NumOfCarriers entries. The same holds for the measure and parameter set columns.
            CarrierResults.AddColumn(new TableResultColumn(IntegBWColumnName)
            {
                LabelFunction = SoftpanelResources.Methods.IntegBw,
                GetFunction = i => { return MsrEntireCarrierInfo.MsrCarrierInfoList[i].CarrierBWText; },
            });

            // Every row shows the same LISNOFF resource text, whatever the carrier.
            CarrierResults.AddColumn(new TableResultColumn(FilterColumnName)
            {
                LabelFunction = SoftpanelResources.Methods.Filter,
                GetFunction = i => SoftpanelResources.LISNOFF
            });

            CarrierResults.AddColumn(new TableResultColumn(OffsetFrequencyColumnName)
            {
                LabelFunction = SoftpanelResources.Methods.OffsetFreq,
                GetFunction = GetOffsetFrequency,
            });

            // The column is kept in _subblockColumn so the CarrierAllocation dependency can toggle
            // its visibility.
            CarrierResults.AddColumn(_subblockColumn = new TableResultColumn(SubblockColumnName)
            {
                LabelFunction = SoftpanelResources.Methods.SubBlock,
                GetFunction = GetSubblock,
            });

            CarrierResults.AddColumn(new TableResultColumn(MeasureCarrierColumnName)
            {
                LabelFunction = SoftpanelResources.Methods.Measure,
                GetFunction = i => { return MsrEntireCarrierInfo.MsrCarrierInfoList[i].MeasureCarrierText; },
            });

            CarrierResults.AddColumn(new TableResultColumn(ParameterSetColumnName)
            {
                LabelFunction = SoftpanelResources.Methods.ParameterSet,
                GetFunction = i => { return MsrEntireCarrierInfo.MsrCarrierInfoList[i].ParamSetName; },
            });
        }

        /// <summary>
        /// Picks the offset text by frequency mode. Any mode other than RelativeFreq shows the
        /// carrier's formatted absolute frequency from the carrier info list. RelativeFreq shows
        /// element carrierIndex of the CarrierFreqOffset parameter array.
        /// </summary>
        private string GetOffsetFrequency(int carrierIndex)
        {
            if (!Data.SafeGetValue<CarrierFreqType>("MsrCarrierFreqType").Equals(CarrierFreqType.RelativeFreq))
            {
                return MsrEntireCarrierInfo.MsrCarrierInfoList[carrierIndex].CarrierAbsFreqFormattedValue;
            }
            return Data.SafeGet<Keysight.SA.Data.IDoubleParameterArray>("CarrierFreqOffset")[carrierIndex].FormattedValue;
        }

        /// <summary>
        /// Returns an empty cell unless allocation is Subblock, which matches the column's hidden
        /// state. Otherwise it returns the carrier's SubBlockIndex as text, so index 2 gives "2".
        /// </summary>
        private string GetSubblock(int carrierIndex)
        {
            if (!Data.SafeGetValue<CarrierAllocationType>("CarrierAllocation").Equals(CarrierAllocationType.Subblock))
            {
                return string.Empty;
            }
            return MsrEntireCarrierInfo.MsrCarrierInfoList[carrierIndex].SubBlockIndex.ToString();
        }

        /// <summary>
        /// Get TableResultColumn
        /// </summary>
        /// <returns>TableResultColumn</returns>
        public TableResultColumn GetColumn(string name)
        {
            // Expects one of the column name constants above. The cast relies on every column in
            // CarrierResults being a TableResultColumn, which is how AddTable creates them.
            return (TableResultColumn)CarrierResults.Columns[name];
        }
    }
}
