/*
 * Base view model for LTE carrier info panels, building a total power table and a per-carrier
 * results table on top of CarrierInfoViewModelBase. Subclasses supply the narrow bandwidth column
 * and can replace the power columns, the total power rows and the extra values. The
 * CarrierAllocation dependency value toggles the sub-block column, so that column must exist
 * before the allocation changes.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvCommon;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public abstract partial class LteCarrierInfoViewModelBase : CarrierInfoViewModelBase
    {
        /// <summary>
        /// Kept as a field so the CarrierAllocation change action can show or hide it; it is
        /// assigned only in ConfigureCarriersTable.
        /// </summary>
        protected TableResultColumn _subblockColumn;

        /// <summary>
        /// These properties cast entries from Values, so they can be used only after the matching
        /// AddValue has run.
        /// </summary>
        public DependencyValue CarrierAllocation 
        {
            get { return (DependencyValue)Values["CarrierAllocation"]; }
        }

        public LocalDataTable TotalPowerResults
        {
            get { return (Keysight.XFramework.Presentation.LocalDataTable)Values["TotalPowerResults"]; }
        }
        public LocalDataTable CarrierResults
        {
            get { return (Keysight.XFramework.Presentation.LocalDataTable)Values["CarrierResults"]; }
        }

        public LteCarrierInfoViewModelBase(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteCarrierInfoViewModelBase))
                Initialize();
        }

        protected abstract void ConfigureNbwResultColumn();

        protected override void AddCarrierInfoViewValues()
        {
            base.AddCarrierInfoViewValues();
            // Subclass values are added after the base values and before CarrierAllocation.
            AddCarrierInfoViewSubValues();
            var carrierAllocation = Data.SafeGet<IEnumParameter>("CarrierAllocation");
            AddValue(new DependencyValue(Data, "CarrierAllocation", true, carrierAllocation) {
                ChangedAction = () => {
                    // The sub-block column is visible only for fragmented carrier allocation.
                    _subblockColumn.IsVisible = (LteAdvCarrierAllocType)carrierAllocation.Value == LteAdvCarrierAllocType.FragmentedCarriers; 
                }
            });
        }

        protected virtual void AddCarrierInfoViewSubValues() { }

        protected override void ConfigureTables()
        {
            ConfigureTotalPowerResultsTable();
            ConfigureCarriersTable();
        }

        /// <summary>
        /// The table always has three rows, filled by GetTotalPower by row index.
        /// </summary>
        protected virtual void ConfigureTotalPowerResultsTable()
        {
            AddValue(new LocalDataTable("TotalPowerResults") { RowCountFunction = () => 3 });
            TotalPowerResults.AddColumn(new TableResultColumn("TotalPowerHeader") { GetFunction = i => LteAdvUtils.GetTotalPowerHeader(i) });
            TotalPowerResults.AddColumn(new TableResultColumn("TotalPower") { GetFunction = i => GetTotalPower(i) });
        }

        protected virtual void ConfigureCarriersTable()
        {
            var numberOfComponentCarrier = Data.SafeGet<IIntParameter>("NumComponentCarriers");//Carrier Num
            var carrierFrequencyType = Data.SafeGet<IEnumParameter>("CarrierFreqType");//Carrier Freq
            // The row count is read from NumComponentCarriers each time the delegate runs, so it
            // follows later changes.
            AddValue(new LocalDataTable("CarrierResults") { RowCountFunction = () => numberOfComponentCarrier.Value });
            // Columns are added in order: a one-based carrier index, the power columns, the
            // subclass's bandwidth column, filter, frequency, sub-block and measure flag. Rows
            // index LteAdvCarrierInfoList with the zero-based row.
            CarrierResults.AddColumn(new TableResultColumn("CarrierIndex") { GetFunction = i => i + 1 });
            ConfigureCarrierPowerColumn();
            ConfigureNbwResultColumn();
            CarrierResults.AddColumn(new TableResultColumn("FilterResult") { 
                LabelFunction = SoftpanelResources.Methods.Filter, 
                GetFunction = i => LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].RRCFilterStateText });
            CarrierResults.AddColumn(new TableResultColumn("OffsetFrequency"){ 
                LabelFunction = () => LteAdvUtils.GetOffsetFreqOrFrequencyLabel(carrierFrequencyType), 
                GetFunction = 
                i => LteAdvUtils.GetOffsetOrAbsoluteFrequency(
                    carrierFrequencyType, 
                    LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].CarrierFreqOffset, 
                    LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].CarrierFrequency)
            });
            _subblockColumn = new TableResultColumn("SubBlock") { 
                LabelFunction = SoftpanelResources.Methods.SubBlock, 
                GetFunction = i => LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].SubBlockIndex.ToString() };
            CarrierResults.AddColumn(_subblockColumn);
            CarrierResults.AddColumn(new TableResultColumn("MeasureCarrier") { 
                LabelFunction = SoftpanelResources.Methods.Measure, 
                GetFunction = i => LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].MeasureCarrierText });
        }

        /// <summary>
        /// Overridable; the default adds carrier power followed by carrier PSD.
        /// </summary>
        protected virtual void ConfigureCarrierPowerColumn()
        {
            CarrierResults.AddColumn(new TableResultColumn("CarrierPower"){
                LabelFunction = SoftpanelResources.Methods.CarrierPwr, 
                GetFunction = i => GetCarrierPower(i) });

            CarrierResults.AddColumn(new TableResultColumn("CarrierPSD"){ 
                LabelFunction = SoftpanelResources.Methods.CarrierPSD, 
                GetFunction = i => GetCarrierPsd(i) });
        }

        /// <summary>
        /// Row 0 is channel power with integration bandwidth, row 1 the total PSD, row 2 the RF
        /// bandwidth formatted as a four-digit frequency string. Any other index triggers a debug
        /// assertion and returns null.
        /// </summary>
        protected virtual string GetTotalPower(int rowIndex)
        {
            switch(rowIndex)
            {
                case 0: return GetChannelPowerWithIntegBw();
                case 1: return GetTotalPsd();
                case 2: return NumericStringFormatter.ToFrequencyFourDigitsString(LteAdvEntireCarrierInfo.RFBW, false);
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Value on Total Power Table ");
                    return null;
            }
        }
    }
}
