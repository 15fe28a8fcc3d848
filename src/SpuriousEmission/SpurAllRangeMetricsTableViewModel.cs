/*
 * Builds the all-range spurious emission result table as a view model bound to
 * SpurAllRangeMetricsTableView. On each result update, OnUpdateResultSource copies the
 * measurement's result records into a private list. Every column function then reads that list by
 * row index. Start, stop and RBW cells look up their range settings through the record's 1-based
 * range number. The SelectedIndex value links the table's 0-based row selection to the
 * measurement's 1-based Spur parameter, so selecting a row and setting the spur parameter stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    [View(typeof(SpurAllRangeMetricsTableView))]
    internal class SpurAllRangeMetricsTableViewModel : ResultViewModelEx
    {
        public SpurAllRangeMetricsTableViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext context)
            : base(viewData, parent, locator, context)
        {
            ResultName = "AllRangeMetrics";
            // Initialize runs only when this exact type is constructed, so a subclass can run its
            // own initialization sequence instead.
            if (this.GetType() == typeof(SpurAllRangeMetricsTableViewModel)) Initialize();
        }

        private void Initialize()
        {
            base.Initialize();

            this.WindowTitle.LabelFunc = () => GetWindowTitle(() => SoftpanelResources.Methods.AllRangeTable);

            Name.GetFunction = () => SoftpanelResources.Methods.AllRangeTable;

            // The row count comes from the record snapshot, so the table shows exactly as many
            // rows as the last OnUpdateResultSource copied.
            AddValue(new LocalDataTable("ResultMetrics")
            {
                UpdateResultSource = OnUpdateResultSource,
                RowCountFunction = () => _resultRecords.Count,
            });

            // Shows a 1-based spur number: row 0 displays 1, row 4 displays 5.
            ResultMetrics.AddColumn(new TableResultColumn("Spur")
            {
                LabelFunction = () => SoftpanelResources.Methods.Spur,
                GetFunction = i => i + 1
            });
            ResultMetrics.AddColumn(new TableResultColumn("Range")
            {
                LabelFunction = () => SoftpanelResources.Methods.Range(),
                GetFunction = i => _resultRecords[i].RangeNumber
            });

            ResultMetrics.AddColumn(new TableResultColumn("StartFreq")
            {
                LabelFunction = () => SoftpanelResources.Methods.StartFreq(),
                GetFunction = GetStartFrequencyValue
            });

            ResultMetrics.AddColumn(new TableResultColumn("StopFreq")
            {
                LabelFunction = () => SoftpanelResources.Methods.StopFreq(),
                GetFunction = GetStopFrequencyValue
            });
            ResultMetrics.AddColumn(new TableResultColumn("RBW")
            {
                LabelFunction = () => SoftpanelResources.Methods.RBW(),
                GetFunction = GetRbwValue
            });

            ResultMetrics.AddColumn(new TableResultColumn("Frequency")
            {
                LabelFunction = () => SoftpanelResources.Methods.Frequency(),
                GetFunction = i => UpdateResultUtils.GetFrequencyText(Data, _resultRecords[i].Frequency, 10)
            });

            ResultMetrics.AddColumn(new TableResultColumn("Amplitude")
            {
                LabelFunction = () => SoftpanelResources.Methods.Amplitude(),
                GetFunction = i => UpdateResultUtils.GetAmplitudeText(Data, _resultRecords[i].Amplitude)
            });

            // A failing record shows "F" in red; a passing record shows empty text with no style
            // override.
            ResultMetrics.AddColumn(new TableResultColumn("PassFail")
            {
                StyleFunc = i => _resultRecords[i].TestResult ? null : new SolidColorBrush(Colors.Red),
                GetFunction = i => _resultRecords[i].TestResult ? "" : "F"
            });

            ResultMetrics.AddColumn(new TableResultColumn("DeltaLimit")
            {
                LabelFunction = () => SoftpanelResources.Methods.deltaLimit,
                GetFunction = i => UpdateResultUtils.GetDeltaLimitText(Data, _resultRecords[i].Amplitude, _resultRecords[i].LimitValue)
            });

            var spurParameter = Data.SafeGet<IIntParameter>(SpuriousEmissionNameStrings.Spur);
            // Converts between the 1-based Spur parameter and the 0-based table row. Spur 3
            // selects row 2, and choosing row 0 writes spur 1. When the parameter is missing, the
            // row reads as 0 and writes are ignored.
            AddValue(new TransformedParamValue<int>(spurParameter, "SelectedIndex")
            {
                GetFunction = spurIndex => null == spurIndex ? 0 : ((int)spurIndex.Value - 1),
                SetFunction = (spurIndex, tableIndex) => { if (null != spurIndex) spurIndex.Value = tableIndex + 1; }
            });
        }

        public LocalDataTable ResultMetrics { get { return (LocalDataTable)Values["ResultMetrics"]; } }
        public TransformedParamValue<int> SelectedIndex { get { return (TransformedParamValue<int>)Values["SelectedIndex"]; } }

        /// <summary>
        /// Snapshot of the measurement's records, replaced as a whole on each result update; every
        /// column indexes into it by row.
        /// </summary>
        private List<ResultRecord> _resultRecords;

        private void OnUpdateResultSource()
        {
            var list = Measurement.GetInterface<IResultRecords>().ResultRecords;
            // The copy is made while holding the source collection's SyncRoot, so the records
            // cannot change mid-copy, and later cell reads use the private copy rather than the
            // live collection.
            lock (list.SyncRoot)
            {
                _resultRecords = new List<ResultRecord>(list.Cast<ResultRecord>());
            }
        }

        private object GetStartFrequencyValue(int rowNumber)
        {
            // Passes both the UI and the plain start-frequency array keys to SpurEmissionUtil,
            // which returns the array to read from.
            var startFreqArray = SpurEmissionUtil.GetAppropirateFrequencyData(Data, SpuriousEmissionNameStrings.RangeStartFrequencyUIArray, SpuriousEmissionNameStrings.RangeStartFrequencyArray);
            // RangeNumber is 1-based, so a record in range 2 reads element 1 of the array.
            return startFreqArray[_resultRecords[rowNumber].RangeNumber - 1].FormatValue("{0:A5}Hz");
        }

        private object GetStopFrequencyValue(int rowNumber)
        {
            var stopFreqArray = SpurEmissionUtil.GetAppropirateFrequencyData(Data, SpuriousEmissionNameStrings.RangeStopFrequencyUIArray, SpuriousEmissionNameStrings.RangeStopFrequencyArray);
            return stopFreqArray[_resultRecords[rowNumber].RangeNumber - 1].FormatValue("{0:A5}Hz");
        }

        /// <summary>
        /// Formats the RBW of the record's range as four-digit value text followed by a frequency
        /// unit string, separated by a space.
        /// </summary>
        private object GetRbwValue(int rowNumber)
        {
            var rbwArray = Data.SafeGet<IFrequencyParameterArray>(SpuriousEmissionNameStrings.RangeResBwArray);
            // Same 1-based to 0-based conversion as the start and stop frequency columns.
            int i = _resultRecords[rowNumber].RangeNumber - 1;
            return string.Format("{0} {1}", NumericStringFormatter.ToDigitsString(rbwArray[i].Value, 4, true),
               NumericStringFormatter.FreqUnitString(rbwArray[i].Value));
        }
    }
}
