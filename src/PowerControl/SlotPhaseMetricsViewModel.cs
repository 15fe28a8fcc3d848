/*
 * Builds the result window for slot phase metrics: a one-row table showing the slot count, and a
 * metrics table whose cells are read lazily from list parameters in the measurement data.
 * Initialize fetches each parameter once and registers both tables with column delegates, so later
 * cell queries read each parameter's current Value rather than a snapshot. The metrics table has
 * one row per slot, or two per slot in half-slot mode. GetSlotIndex turns a row number into the
 * label in the Slot column, and every other column formats the matching list element with two
 * decimals and a unit suffix.
 */
using System;
using Agilent.SA.Measurements.PowerStep;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
    [View(typeof(SlotPhaseMetricsView))]
    internal class SlotPhaseMetricsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Unit suffixes appended after the two-decimal number in each metric cell; NoValue fills
        /// the Phase Discon cell of row 0.
        /// </summary>
        private const string SuffixDegree = " °";
        private const string SuffixDb = " dB";
        private const string SuffixPercent = " %";
        private const string SuffixHertz = " Hz";
        private const string NoValue = "---";

        private IIntParameter _numberOfSlots;
        private IIntParameter _firstSlotNumber;
        private IEnumParameter _slotNumber;
        /// <summary>
        /// Per-row slot numbers recomputed by GetSlotIndex on every call; the size given in
        /// Initialize is only a starting value, since GetSlotIndex reallocates it whenever the slot
        /// count or half-slot mode changes.
        /// </summary>
        private double[] _slotIndex;
        /// <summary>
        /// Per-row result lists: row i of the metrics table reads element i of each, and a list
        /// shorter than the row count leaves that cell empty.
        /// </summary>
        private IListParameter _slotPhaseErrResults;
        private IListParameter _slotPhaseDisconResults;
        private IListParameter _rmsEVMResults;
        private IListParameter _rmsPhaseErrResults;
        private IListParameter _freqErrResults;
        private IListParameter _rmsMagErrResults;
        private IListParameter _iqOffsetResults;

        public SlotPhaseMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
            Keysight.XFramework.Common.ServiceContext context) : base(viewData, parent, locator, context)
        {
            ResultName = "SlotPhaseMetrics";
            // Initialize runs only when the object is exactly this type, so a derived type's
            // constructor does not trigger it from here.
            if (GetType() == typeof(SlotPhaseMetricsViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            this._numberOfSlots = this.Data.SafeGet<IIntParameter>("Number Of Slots");
            this._firstSlotNumber = this.Data.SafeGet<IIntParameter>("First Slot Number");
            this._slotNumber = this.Data.SafeGet<IEnumParameter>("Slot Number");
            // Initial size for _slotIndex, using the same rule as GetRowCount, for example 8 slots
            // in half-slot mode give 16 rows.
            int length = this._numberOfSlots.Value * (PowerStepMeasUtils.IsHalfslotMode(this.Data.SafeGet<IDoubleParameter>("Meas Intvl Slot Phase").Value) ? 2 : 1);
            this._slotIndex = new double[length];
            this._slotPhaseErrResults = this.Data.SafeGet<IListParameter>("Slot Phase Error Results");
            this._slotPhaseDisconResults = this.Data.SafeGet<IListParameter>("Slot Phase Disconinuous Results");
            this._rmsEVMResults = this.Data.SafeGet<IListParameter>("RMS EVM Results");
            this._rmsPhaseErrResults = this.Data.SafeGet<IListParameter>("RMS Phase Error Results");
            this._freqErrResults = this.Data.SafeGet<IListParameter>("Frequency Error Results");
            this._rmsMagErrResults = this.Data.SafeGet<IListParameter>("RMS Magnitude Error Results");
            this._iqOffsetResults = this.Data.SafeGet<IListParameter>("IQ Offset Results");
            // Title and name are delegates, so they are resolved from the resource catalog each
            // time they are read.
            this.WindowTitle.LabelFunc = (Func<string>)(() => this.GetWindowTitle(new Func<string>(SoftpanelResources.Methods.SlotPhaseMetrics)));
            this.Name.GetFunction = new Func<string>(SoftpanelResources.Methods.SlotPhaseMetrics);
            this.AddValue((IViewValue)new LocalDataTable("NumberOfSlotsTable") { RowCountFunction = (Func<int>)(() => 1) });
            this.NumberOfSlotsTable.AddColumn((TableColumnBase)new TableResultColumn("Label") { GetFunction = (Func<int, object>)(i => SoftpanelResources.Methods.NumberOfSlots()) });
            // Reads the parameter when the cell is queried, so the shown count follows changes to
            // Number Of Slots.
            this.NumberOfSlotsTable.AddColumn((TableColumnBase)new TableResultColumn("Value") { GetFunction = (Func<int, object>)(i => (object)this._numberOfSlots.Value) });
            // Row count is recomputed on each query through GetRowCount, so a change of slot count
            // or half-slot mode resizes the table without rebuilding it.
            this.AddValue((IViewValue)new LocalDataTable("ResultMetrics") { RowCountFunction = (Func<int>)(() => this.GetRowCount()) });
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Slot") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.SlotUpperCase()), GetFunction = (Func<int, object>)(i => this.GetSlotIndex(i)) });
            // Each metric column follows one pattern: an empty string when the list has no element
            // for row i, otherwise the value formatted with N2 (two decimals, culture group
            // separators) plus its unit, e.g. 12.345 becomes "12.35 °".
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Phase") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.Phase()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (this._slotPhaseErrResults.Value.Length > i) str = ((double)this._slotPhaseErrResults.Value[i]).ToString("N2") + SuffixDegree; return str; }) });
            // Row 0 always shows NoValue whatever the list holds; later rows follow the common
            // pattern.
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Phase Discon") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.PhaseDiscon()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (i == 0) str = NoValue; else if (this._slotPhaseDisconResults.Value.Length > i) str = ((double)this._slotPhaseDisconResults.Value[i]).ToString("N2") + SuffixDegree; return str; }) });
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("EVM") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.EVM()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (this._rmsEVMResults.Value.Length > i) str = ((double)this._rmsEVMResults.Value[i]).ToString("N2") + SuffixPercent; return str; }) });
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Phase Err") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.PhaseErr()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (this._rmsPhaseErrResults.Value.Length > i) str = ((double)this._rmsPhaseErrResults.Value[i]).ToString("N2") + SuffixDegree; return str; }) });
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Mag Err") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.MagErr()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (this._rmsMagErrResults.Value.Length > i) str = ((double)this._rmsMagErrResults.Value[i]).ToString("N2") + SuffixPercent; return str; }) });
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("Freq Err") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.FreqErr()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (this._freqErrResults.Value.Length > i) str = ((double)this._freqErrResults.Value[i]).ToString("N2") + SuffixHertz; return str; }) });
            this.ResultMetrics.AddColumn((TableColumnBase)new TableResultColumn("IQ Offset") { LabelFunction = (Func<string>)(() => SoftpanelResources.Methods.IQOffset()), GetFunction = (Func<int, object>)(i => { string str = string.Empty; if (this._iqOffsetResults.Value.Length > i) str = ((double)this._iqOffsetResults.Value[i]).ToString("N2") + SuffixDb; return str; }) });
        }

        /// <summary>
        /// Keys must match the names given to the LocalDataTable instances in Initialize.
        /// </summary>
        public LocalDataTable NumberOfSlotsTable => (LocalDataTable)this.Values["NumberOfSlotsTable"];
        public LocalDataTable ResultMetrics => (LocalDataTable)this.Values["ResultMetrics"];

        private int GetRowCount()
        {
            // Same factor as the slot labelling: 5 slots give 5 rows normally and 10 in half-slot
            // mode.
            return this._numberOfSlots.Value * (PowerStepMeasUtils.IsHalfslotMode(this.Data.SafeGet<IDoubleParameter>("Meas Intvl Slot Phase").Value) ? 2 : 1);
        }

        private string GetSlotIndex(int index)
        {
            string str = string.Empty;
            // Half-slot mode doubles the row count, so rowsPerSlot is 2 there and 1 in full-slot mode.
            // The same factor scales the modulus below, so numbering wraps at 15 slots in either
            // mode.
            int rowsPerSlot = PowerStepMeasUtils.IsHalfslotMode(this.Data.SafeGet<IDoubleParameter>("Meas Intvl Slot Phase").Value) ? 2 : 1;
            // Reallocates the buffer when its length no longer matches slot count times
            // rowsPerSlot, so the loop below never writes past its end.
            if (this._slotIndex == null || this._slotIndex.Length != this._numberOfSlots.Value * rowsPerSlot)
                this._slotIndex = new double[this._numberOfSlots.Value * rowsPerSlot];
            // The whole buffer is refilled for every cell request, so labels follow the current
            // First Slot Number and Slot Number settings; in Abs full-slot mode, first slot 13
            // with 4 slots gives 13, 14, 0, 1, while the other mode stores each row's own number.
            for (int row = 0; row < this._numberOfSlots.Value * rowsPerSlot; ++row)
            {
                if ((AbsRelEnum)this._slotNumber.Value == AbsRelEnum.Abs)
                    this._slotIndex[row] = (double)((row + this._firstSlotNumber.Value * rowsPerSlot) % (15 * rowsPerSlot));
                else
                    this._slotIndex[row] = (double)row;
            }
            // Abs values are shown as computed, while the other mode counts from 1, so row 0 is
            // labelled "1".
            int numberOffset = (AbsRelEnum)this._slotNumber.Value == AbsRelEnum.Abs ? 0 : 1;
            // Rows past the buffer return an empty string.
            if (index < this._slotIndex.Length)
            {
                if (!PowerStepMeasUtils.IsHalfslotMode(this.Data.SafeGet<IDoubleParameter>("Meas Intvl Slot Phase").Value))
                    str = (this._slotIndex[index] + (double)numberOffset).ToString();
                else
                {
                    // A half-slot value splits into slot (value / 2) and half (value % 2 + 1): Abs
                    // with first slot 14 and 2 slots gives 28, 29, 0, 1, shown as "14-1", "14-2",
                    // "0-1", "0-2"; the other mode gives "1-1", "1-2", "2-1", "2-2".
                    string slotText = ((int)(this._slotIndex[index] / 2.0) + numberOffset).ToString();
                    string halfText = ((int)this._slotIndex[index] % 2 + 1).ToString();
                    str = slotText + "-" + halfText;
                }
            }
            return str;
        }
    }
}
