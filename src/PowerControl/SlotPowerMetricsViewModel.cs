/*
 * Builds the result window for slot power metrics: a one-row table with the slot count, and a
 * metrics table with one row per slot. Initialize fetches the slot-index and result lists once and
 * registers column delegates that read each list's current Value when a cell is requested. There
 * is no half-slot doubling here, and slot labels come straight from the Slot Index list instead of
 * being computed.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
    [View(typeof(SlotPowerMetricsView))]
    internal class SlotPowerMetricsViewModel : ResultViewModelEx
    {
        private IIntParameter _numberOfSlots;
        /// <summary>
        /// Slot labels supplied by the measurement data; element i labels row i.
        /// </summary>
        private IListParameter _slotIndex;
        private IListParameter _slotAbsResults;
        private IListParameter _slotDeltaResults;
        private IListParameter _slotRelResults;

        public SlotPowerMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
            Keysight.XFramework.Common.ServiceContext context) : base(viewData, parent, locator, context)
        {
            ResultName = "SlotPowerMetrics";
            // Initialize runs only when the object is exactly this type, so a derived type's
            // constructor does not trigger it from here.
            if (GetType() == typeof(SlotPowerMetricsViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            this._numberOfSlots = this.Data.SafeGet<IIntParameter>("Number Of Slots");
            this._slotIndex = this.Data.SafeGet<IListParameter>("Slot Index");
            this._slotAbsResults = this.Data.SafeGet<IListParameter>("Slot Abs Results");
            this._slotDeltaResults = this.Data.SafeGet<IListParameter>("Slot Delta Results");
            this._slotRelResults = this.Data.SafeGet<IListParameter>("Slot Rel Results");
            this.WindowTitle.LabelFunc = (Func<string>)(() => this.GetWindowTitle(new Func<string>(SoftpanelResources.Methods.SlotPowerMetrics)));
            this.Name.GetFunction = new Func<string>(SoftpanelResources.Methods.SlotPowerMetrics);
            this.AddValue((IViewValue)new LocalDataTable("NumberOfSlotsTable") { RowCountFunction = (Func<int>)(() => 1) });
            this.NumberOfSlotsTable.AddColumn((TableColumnBase)new TableResultColumn("Label") { GetFunction = (Func<int, object>)(i => SoftpanelResources.Methods.NumberOfSlots()) });
            this.NumberOfSlotsTable.AddColumn((TableColumnBase)new TableResultColumn("Value") { GetFunction = (Func<int, object>)(i => (object)this._numberOfSlots.Value) });
            // Row count tracks Number Of Slots on each query, independent of how long the result
            // lists are.
            this.AddValue((IViewValue)new LocalDataTable("ResultMetrics") { RowCountFunction = (Func<int>)(() => this._numberOfSlots.Value) });
            // A missing index yields the number 0.0 rather than an empty string, so a short Slot
            // Index list shows slot 0 instead of a blank cell.
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Slot") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.SlotUpperCase()), GetFunction = (Func<int, object>)(i => { double num = 0.0; if (this._slotIndex.Value.Length > i) num = (double)this._slotIndex.Value[i]; return num; }) });
            // Absolute power in dBm with N2 formatting, e.g. -3.456 gives "-3.46 dBm"; cells
            // beyond the list stay empty.
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Result") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.Result()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (this._slotAbsResults.Value.Length > i) str = ((double)this._slotAbsResults.Value[i]).ToString("N2") + "\x0020dBm"; return str; }) });
            // Row 0 always shows "---"; other rows show the delta list element in dB, or nothing
            // when the list is too short.
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Delta Adj Pwr") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.DeltaAdjacentPwr()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (i == 0) str = "---"; else if (this._slotDeltaResults.Value.Length > i) str = ((double)this._slotDeltaResults.Value[i]).ToString("N2") + "\x0020dB"; return str; }) });
            // Row 0 shows the localized reference text in place of a number; later rows show the
            // relative list element in dB.
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Rel Pwr") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.RelativePwr()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (i == 0) str = SoftpanelResources.Reference; else if (this._slotRelResults.Value.Length > i) str = ((double)this._slotRelResults.Value[i]).ToString("N2") + "\x0020dB"; return str; }) });
        }

        /// <summary>
        /// Keys must match the names given to the LocalDataTable instances in Initialize.
        /// </summary>
        public LocalDataTable NumberOfSlotsTable => (LocalDataTable)this.Values["NumberOfSlotsTable"];
        public LocalDataTable ResultMetrics => (LocalDataTable)this.Values["ResultMetrics"];
    }
}
