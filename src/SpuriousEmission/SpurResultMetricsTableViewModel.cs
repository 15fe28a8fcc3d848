/*
 * Shows the spurious emission measurement's result records as a table of spur number, range,
 * frequency, amplitude, pass/fail mark, limit and delta from limit, and ties the selected row to
 * the measurement's spur parameter. On each result-source update the records are copied into a
 * private list under the source list's lock. The row count and every column delegate then index
 * that copy by row. Refresh sets a flag that stops selection changes made during the base refresh
 * from writing back to the parameter.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.SpuriousEmission;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Presentation.InterPlugin;

    /// <summary>
    /// The results view for spur (table).
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1606:ElementDocumentationMustHaveSummary", Justification = "Reviewed. Suppression is OK here.")]
    [ViewAttribute(typeof(SpurResultMetricsTableView))]
    internal class SpurResultMetricsTableViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Replaced as a whole on each result-source update and assigned only in
        /// OnUpdateResultSource, so every row read sees one consistent snapshot.
        /// </summary>
        private List<ResultRecord> _resultRecords;
        private bool _isRefreshing;

        public SpurResultMetricsTableViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext context)
            : base(viewData, parent, locator, context)
        {
            this.ResultName = "Metrics";

            // Setup runs here only when the object is exactly this type, and for a derived type
            // this constructor skips Initialize.
            if (this.GetType() == typeof(SpurResultMetricsTableViewModel))
            {
                this.Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();

            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.Table);
            this.Name.GetFunction = SoftpanelResources.Methods.Table;

            // The table pulls its source through OnUpdateResultSource and takes its row count from
            // the current snapshot, so rows and records match one to one.
            this.AddValue(new LocalDataTable("ResultMetrics")
            {
                UpdateResultSource = this.OnUpdateResultSource,
                RowCountFunction = () => this._resultRecords.Count,
                SourceSyncRoot = this.Measurement.GetInterface<IDisplaySyncRoot>().DisplaySyncRoot
            });

            // Spur numbers are 1-based row positions, so row 0 shows 1 and row 4 shows 5.
            this.ResultMetrics.AddColumn(new TableResultColumn("Spur")
            {
                LabelFunction = SoftpanelResources.Methods.Spur,
                GetFunction = (i) => i + 1,
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Range")
            {
                LabelFunction = SoftpanelResources.Methods.Range,
                GetFunction = (i) => this._resultRecords[i].RangeNumber,
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Frequency")
            {
                LabelFunction = SoftpanelResources.Methods.Frequency,
                GetFunction = (i) => UpdateResultUtils.GetFrequencyText(this.Data, this._resultRecords[i].Frequency, 4),
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Amplitude")
            {
                LabelFunction = SoftpanelResources.Methods.Amplitude,
                GetFunction = (i) => UpdateResultUtils.GetAmplitudeText(this.Data, this._resultRecords[i].Amplitude),
            });

            // Passing rows show empty text with no brush, and failing rows show F in red. This
            // column sets no label.
            this.ResultMetrics.AddColumn(new TableResultColumn("PassFail")
            {
                GetFunction = (i) => this._resultRecords[i].TestResult ? string.Empty : "F",
                StyleFunc = (i) => this._resultRecords[i].TestResult ? null : new SolidColorBrush(Colors.Red)
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Limit")
            {
                LabelFunction = SoftpanelResources.Methods.Limit,
                GetFunction = (i) => UpdateResultUtils.GetLimitText(this.Data, this._resultRecords[i].LimitValue),
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("DeltaLimit")
            {
                LabelFunction = SoftpanelResources.Methods.deltaLimit,
                GetFunction = (i) => UpdateResultUtils.GetDeltaLimitText(this.Data, this._resultRecords[i].Amplitude, this._resultRecords[i].LimitValue)
            });

            var spurParameter = this.Data.SafeGet<IIntParameter>(SpuriousEmissionNameStrings.Spur);
            // Maps the 1-based spur parameter to the 0-based table row and back. Spur 3 selects
            // row 2, picking row 0 writes 1, and a missing parameter selects row 0.
            this.AddValue(new TransformedParamValue<int>(spurParameter, "SelectedIndex")
            {
                GetFunction = (spurIndex) => spurIndex == null ? 0 : (int)spurIndex.Value - 1,

                SetFunction = (spurIndex, tableIndex) =>
                {
                    // Writes are dropped when the parameter is missing or a refresh is running, so
                    // selection changes made by the base refresh do not feed back into the
                    // parameter.
                    if (spurIndex != null && !this._isRefreshing)
                    {
                        spurIndex.Value = tableIndex + 1;
                    }
                }
            });
        }

        public LocalDataTable ResultMetrics => (LocalDataTable)this.Values["ResultMetrics"];

        public TransformedParamValue<int> SelectedIndex => (TransformedParamValue<int>)this.Values["SelectedIndex"];

        private void OnUpdateResultSource()
        {
            IList resultsRecords = this.Measurement.GetInterface<IResultRecords>().ResultRecords;

            // Holding the list's sync root keeps the copy consistent with other code that locks
            // the same root. The columns then read the private copy without locking.
            lock (resultsRecords.SyncRoot)
            {
                this._resultRecords = new List<ResultRecord>(resultsRecords.Cast<ResultRecord>());
            }
        }

        protected override void Refresh()
        {
            // The flag covers only the base refresh, and the SelectedIndex setter checks it to
            // ignore writes made in this window.
            this._isRefreshing = true;
            base.Refresh();
            this._isRefreshing = false;
        }
    }
}
