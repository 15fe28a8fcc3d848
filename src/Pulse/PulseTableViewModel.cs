/*
 * Builds the paged, sortable table view model that shows pulse measurement results for one window:
 * per-pulse rows (current pulses or the long pulse table), or statistics rows (current or
 * cumulative). A negative result index selects a summary variant that shows only top level, rise
 * edge and width. Refresh snapshots the result selection, emitter display mode, enabled emitter
 * flags and page index into fields, rebuilds _rowToPulseMapping when sorting, filtering or data
 * have changed, and then refreshes the table. Every per-pulse cell, header and row color goes
 * through GetPulseIndex, which turns a visible row plus the current page into a pulse index
 * through that mapping. Page number, Prev/Next and the page string are local view values kept in
 * range by the clipping helpers.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pulse
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml.Linq;
    using Agilent.SA.Application;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Pulse;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Common;
    using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;

    [View(typeof(PulseTableView))]
    internal sealed class PulseTableViewModel : ResultViewModelEx, IPulseResultViewModel
    {
        /// <summary>
        /// The header list in AddColumns has eight labels (Min through Mode), so current statistics
        /// show the first six (Min to Count) and cumulative statistics show all eight.
        /// </summary>
        private const int CurrentStatsTableRowCount = 6;
        private const int CumulativeStatsTableRowCount = 8;

        /// <summary>
        /// Number of rows per page; GetPulseIndex, GetTableRowCount and GetMaxPageNumber all divide
        /// or offset by this value.
        /// </summary>
        private readonly int _tableRowMaxCount;
        /// <summary>
        /// Source of per-pulse data, one float list per metric column; UpdateTableResultSource
        /// switches it between the long and regular arrays when the window's selection changes.
        /// </summary>
        private SAListParameterArray<float> _pulseTable;
        /// <summary>
        /// Emitter ID per pulse, stored as floats; NaN or values of zero or less mean the pulse has
        /// no target emitter.
        /// </summary>
        private SAListParameter<float> _detectedEmitterIDs;
        private readonly TableResultHolder _localTableResultHolder;
        /// <summary>
        /// Result type cached at the start of Refresh; the cell, header and color functions read
        /// this instead of the live selection.
        /// </summary>
        private ResultData _resultData;
        private bool _isDisplayModeTargetOnly;
        private int _pageIndex;
        /// <summary>
        /// Per-row styles precomputed by InitializeCellStyles; rows past its length are colored on
        /// demand by GetCellStyle.
        /// </summary>
        private object[] _cellStyles;
        private bool[] _emitterDisplayEnabledFlags;
        private bool _isRefreshing;
        /// <summary>
        /// Maps a visible row (after paging offset) to a pulse index, already sorted and filtered;
        /// null until the first rebuild, so GetPulseIndex relies on Refresh or
        /// UpdateTableResultSource having built it.
        /// </summary>
        private int[] _rowToPulseMapping;
        /// <summary>
        /// The four fields from here on record the state at the last mapping rebuild;
        /// NeedsRowToPulseMappingUpdate compares them with the current state.
        /// </summary>
        private SortDescription? _previousSortDescription;
        private bool _wasDisplayModeTargetEmitterOnly;
        private bool[] _previousEmitterDisplayEnabledFlags;
        private DateTime _previousRefreshTimeStamp;

        public PulseTableViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, int index)
            : base(viewData, parent, locator, serviceContext)
        {
            // 100 rows per page, so 250 pulses give three pages: rows 0–99, 100–199 and 200–249.
            _tableRowMaxCount = 100;

            Initialize();

            ResultIndex = index;

            // Summary tables always read the long pulse array; other windows start on the regular
            // array and may switch later in UpdateTableResultSource.
            var tableKey = IsSummaryPulseTable ? "LongPulseTableResultArray" : "PulseTableResultArray";

            _pulseTable = Data.SafeGet<SAListParameterArray<float>>(tableKey);
            _localTableResultHolder = new TableResultHolder();
            _detectedEmitterIDs = Data.SafeGet<SAListParameter<float>>("DetectedEmitterIdTraces");
            // The table must exist before AddColumns adds columns to it, and _pulseTable must be
            // set before AddPageNumberViewValues reads its first column length.
            AddTable();
            AddColumns();
            AddPageNumberViewValues();
            // The summary table has no window result selection of its own, so it skips every
            // dependency that reads WindowResultSelection and instead hides the columns it does
            // not fill.
            if (IsSummaryPulseTable)
            {
                this.ShowResultMenu.IsVisible = false;
                HideNonSummaryColumns();
            }
            else
            {
                AddColumnVisibilityDependency();
                AddTableSortingDependency();
                AddResultViewValue();
                // When the emitter display mode changes, the page count may shrink, so the current
                // page is pulled back into range.
                AddValue(new DependencyValue(Data, "EmitterPulseDisplayMode", Data["EmitterPulseDisplayMode"])
                {
                    ChangedAction = AdjustPageNumberForTargetOnly
                });
                // Title is the 1-based window number followed by the selected result name, for
                // example "2 Current Pulses" for index 1.
                this.WindowTitle.LabelFunc = () => $"{ResultIndex + 1} {this.Values["Result"].ValueAsString}";
            }

            PulseViewModel.SetupResultSelectionComboBox(this);
        }

        public int ResultIndex { get; private set; }

        private string _title;

        /// <summary>
        /// Raises a change notification only when the text actually differs.
        /// </summary>
        public string Title
        {
            get => _title;
            private set
            {
                if (_title != value)
                {
                    _title = value;
                    NotifyOfPropertyChange(() => Title);
                }
            }
        }

        /// <summary>
        /// Summary tables are created with a negative index; every other window passes its
        /// zero-based position.
        /// </summary>
        public bool IsSummaryPulseTable => ResultIndex < 0;

        public SortableLocalDataTable PulseResultTable { get; private set; }

        /// <summary>
        /// Converts the 1-based page number shown to the user into the zero-based page index used
        /// for row offsets.
        /// </summary>
        private int PulseTablePageIndex => LocalTablePageNumber - 1;

        #region Value Proxies

        private int LocalTablePageNumber
        {
            // Reads and writes go through the local view value added in AddPageNumberViewValues,
            // so writes trigger its OnChange clamping.
            get => (int)this.Values["LocalTablePageNumber"].Value;
            set => this.Values["LocalTablePageNumber"].Value = value;
        }

        #endregion

        #region methods

        /// <summary>
        /// Wires the table to this class: it asks GetTableRowCount for the row count and calls
        /// UpdateTableResultSource to reload data; row selection feeds back into the demodulation
        /// pulse selection.
        /// </summary>
        private void AddTable()
        {
            var pulseResultTable = new SortableLocalDataTable("PulseResultTable")
            {
                RowCountFunction = GetTableRowCount,
                UpdateResultSource = UpdateTableResultSource
            };

            PulseResultTable = pulseResultTable;

            this.AddValue(pulseResultTable);

            PulseResultTable.SelectedRowIndexValue.Changed += OnTableSelectedRowIndexValueChanged;
        }

        /// <summary>
        /// Converts the metric enum to its numeric column index in the result arrays.
        /// </summary>
        private string GetResultFromTable(TableMetric tableMetric, int rowIndex, string format = null)
        {
            return GetResultFromTable((int) tableMetric, rowIndex, format);
        }

        /// <summary>
        /// Returns one formatted cell. Per-pulse results map the row through GetPulseIndex into the
        /// local column copy; statistics results index the statistics arrays directly by row.
        /// Anything out of range gives an empty string, except missing long-table values, which
        /// show "---".
        /// </summary>
        private string GetResultFromTable(int columnIndex, int rowIndex, string format = null)
        {
            switch (_resultData)
            {
                case ResultData.CurrentPulseStats:

                    // A row outside the mapping gives -1, which fails the range test and leaves
                    // the cell empty.
                    var pulseIndex = GetPulseIndex(rowIndex);
                    if (0 <= pulseIndex && pulseIndex < _localTableResultHolder.Columns[columnIndex].Count)
                    {
                        return FormatValue(format, _localTableResultHolder.Columns[columnIndex][pulseIndex], IsBarker(pulseIndex));
                    }
                    break;

                case ResultData.CurrentStats:
                case ResultData.CumulativeStats:

                    // Each statistics column holds one float per statistic row, in the order of
                    // the header labels.
                    var row = GetTableData(_resultData)[columnIndex].Value;

                    if (row.Length > rowIndex)
                    {
                        var value = row[rowIndex];

                        // Row 5 is the "Count" statistic, shown as a whole number, so 12.0 prints
                        // as "12" instead of a scaled value.
                        if (rowIndex != 5)
                        {
                            return FormatValue(format, value);
                        }

                        return ((int)value).ToString();
                    }

                    break;

                case ResultData.LongPulseTable:

                    pulseIndex = GetPulseIndex(rowIndex);

                    if (pulseIndex < 0)
                    {
                        return string.Empty;
                    }

                    // The pulse exists in the mapping but this column has fewer entries, so a
                    // placeholder is shown instead of a blank.
                    if (_localTableResultHolder.Columns[columnIndex].Count > pulseIndex)
                    {
                        return FormatValue(format, _localTableResultHolder.Columns[columnIndex][pulseIndex], IsBarker(pulseIndex));
                    }

                    return "---";
            }

            return string.Empty;
        }

        /// <summary>
        /// Modulation code 3 is the one GetModulationType shows as "Barker"; summary tables never
        /// treat a pulse as Barker because their modulation column is left empty.
        /// </summary>
        private bool IsBarker(int pulseIndex)
        {
            return !IsSummaryPulseTable 
                && _localTableResultHolder.Columns[(int)TableMetric.Modulation].Count > pulseIndex
                && _localTableResultHolder.Columns[(int)TableMetric.Modulation][pulseIndex] == 3;
        }

        private string GetDemodBitsFromTable(int rowIndex)
        {
            const int columnIndex = (int)TableMetric.DetectedBits;

            if (_resultData == ResultData.CurrentPulseStats)
            {
                // Each pulse takes two float slots in the DetectedBits column, so the start slot
                // is twice the mapped pulse index. For example, a row mapped to pulse index 103
                // gives 103 * 2 = 206. The pulse index comes from _rowToPulseMapping, so it
                // follows sorting and target-only filtering.
                var pulseIndex = GetPulseIndex(rowIndex);
                // Doubling a negative pulse index stays negative, so the pulseIndex check below
                // rejects rows outside the mapping.
                int startIndex = pulseIndex * 2;
                var column = _localTableResultHolder.Columns[columnIndex];

                if (pulseIndex >= 0 && column.Count > startIndex + 1)
                {
                    // Format the two values into a double bit-by-bit for hex representation to avoid loss of precision
                    // when converting directly from a floating point value to a long integer.
                    var longBytes = new byte[8];

                    // The first float supplies bytes 0–3 and the second bytes 4–7 of the 8-byte
                    // image, which is then read back as one double.
                    BitConverter.GetBytes(column[startIndex + 0]).CopyTo(longBytes, 0);
                    BitConverter.GetBytes(column[startIndex + 1]).CopyTo(longBytes, 4);

                    var doubleFromLong = BitConverter.ToDouble(longBytes, 0);

                    // Convert.ToInt64 throws OverflowException on NaN or values outside the long
                    // range, so those cases are shown as "---" instead.
                    if (double.IsNaN(doubleFromLong) || doubleFromLong < long.MinValue || doubleFromLong > long.MaxValue)
                    {
                        return "---";
                    }

                    return "0x" + Convert.ToInt64(doubleFromLong).ToString("X", CultureInfo.InvariantCulture);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Formats a float for a cell. NaN and infinity show "---". "Modulation" and "ModCode" map
        /// codes to text before the zero check, so code 0 still shows "CW". A null format gives
        /// fixed two decimals, "D" and "X" truncate to int, and "U" formats are plain fixed-point.
        /// Every other format scales the value by thousands and adds an SI prefix.
        /// </summary>
        public static string FormatValue(string format, float value, bool isBarker = false)
        {
            if (float.IsNaN(value) || float.IsInfinity(value))
            {
                return "---";
            }

            switch (format)
            {
                case "Modulation":
                    return GetModulationType((int)value);
                case "ModCode":
                    return GetModCode((int)value, isBarker);
            }

            // Zero is handled here because Log10(0) is negative infinity and would break the
            // exponent calculation below.
            if (value == 0)
            {
                return "0.0";
            }

            if (format == null)
            {
                return value.ToString("F");
            }

            if (format == "D" || format == "X")
            {
                int intValue = (int)value;
                return intValue.ToString(format);
            }

            // "U4" becomes "F4", so 0.98765 prints with four decimals and no unit prefix.
            if (format.StartsWith("U"))
            {
                return value.ToString(format.Replace('U', 'F'));
            }

            var absValue = Math.Abs(value);
            double finalValue = value;
            // The exponent counts powers of one thousand: 2.5e-6 gives Log10 of about -5.6,
            // divided by 3 is about -1.87, floor -2, so the value is multiplied by 1e6 and shown
            // as "2.5 µ" in the given format.
            var exponent = (int)Math.Floor(Math.Log10(absValue) / 3);

            switch (exponent)
            {
                case -4:
                    finalValue *= 1e12;
                    return finalValue.ToString(format) + " p";
                case -3:
                    finalValue *= 1e9;
                    return finalValue.ToString(format) + " n";
                case -2:
                    finalValue *= 1e6;
                    return finalValue.ToString(format) + " µ";
                case -1:
                    finalValue *= 1e3;
                    return finalValue.ToString(format) + " m";
                case 0:
                // Values below 1e-12 or at or above 1e12 fall through here and print unscaled with
                // no prefix.
                default:
                    return finalValue.ToString(format);
                case 1:
                    finalValue /= 1e3;
                    return finalValue.ToString(format) + " k";
                case 2:
                    finalValue /= 1e6;
                    return finalValue.ToString(format) + " M";
                case 3:
                    finalValue /= 1e9;
                    return finalValue.ToString(format) + " G";
            }
        }

        /// <summary>
        /// Maps the numeric modulation code to its display name; unknown codes show "---".
        /// </summary>
        private static string GetModulationType(int modulation)
        {
            switch (modulation)
            {
                case 0:
                    return "CW";
                case 1:
                    return "LFM";
                case 2:
                    return "TFM";
                case 3:
                    return "Barker";
                case 4:
                    return "BPSK";
                case 5:
                    return "QPSK";
                case 6:
                    return "Frank";
                case 7:
                    return "P1-Code";
                case 8:
                    return "P2-Code";
                case 9:
                    return "P3-Code";
                case 10:
                    return "P4-Code";
            }

            return "---";
        }

        /// <summary>
        /// Barker codes 41 and 42 (and their negatives) print as 4a and 4b. For other modulations,
        /// magnitudes above 1000 flag an inverted code: 1013 shows "13 Inv" and -1013 shows "-13
        /// Inv".
        /// </summary>
        private static string GetModCode(int modCode, bool isBarker)
        {
            if (isBarker)
            {
                switch (modCode)
                {
                    case 41:
                        return "4a";
                    case -41:
                        return "-4a";
                    case 42:
                        return "4b";
                    case -42:
                        return "-4b";
                    default:
                        return modCode.ToString();
                }
            }

            if (modCode > 1000)
            {
                return string.Format("{0} Inv", modCode - 1000);
            }

            if (modCode < -1000)
            {
                return string.Format("{0} Inv", modCode + 1000);
            }

            return modCode.ToString();
        }

        /// <summary>
        /// Snapshots the state that the cell functions read, rebuilds the row mapping only when
        /// something affecting it changed, and then refreshes the table. Statistics results keep
        /// their previous mapping because they do not use it.
        /// </summary>
        protected override void Refresh()
        {
            _resultData = ResultData;

            // Results that are not tables leave the view untouched.
            if (!PulseMeasurement.IsTable(_resultData))
            {
                return;
            }

            _isDisplayModeTargetOnly = IsDisplayModeTargetOnly();
            _emitterDisplayEnabledFlags = GetEmitterDisplayEnabledFlags();
            _pageIndex = PulseTablePageIndex;

            switch (_resultData)
            {
                case ResultData.CurrentPulseStats:
                case ResultData.LongPulseTable:

                    // Rebuilding is skipped when the sort, filter, enabled flags and measurement
                    // timestamp all match the last rebuild; on the first refresh the stored flags
                    // are null, so it always runs.
                    if (NeedsRowToPulseMappingUpdate())
                    {
                        UpdateRowToPulseMapping();

                        if (PulseResultTable.SortDescriptions.Count == 0)
                        {
                            _previousSortDescription = null;
                        }
                        else
                        {
                            _previousSortDescription = PulseResultTable.SortDescriptions.First();
                        }

                        _wasDisplayModeTargetEmitterOnly = _isDisplayModeTargetOnly;
                        // GetEmitterDisplayEnabledFlags builds a new array on every call, so
                        // keeping this reference leaves a separate copy for the next comparison.
                        _previousEmitterDisplayEnabledFlags = _emitterDisplayEnabledFlags;
                        _previousRefreshTimeStamp = Measurement.GetInterface<IDisplaySyncRoot>().TimeStamp;
                    }

                    break;
            }

            InitializeCellStyles();

            // While this flag is set, the selection-change handler ignores events, so clearing the
            // selection here does not write a new pulse selection to the measurement.
            _isRefreshing = true;
            base.Refresh();
            PulseResultTable.SelectedRowIndex = -1;
            _isRefreshing = false;
        }

        /// <summary>
        /// Called by the table to reload its data. It first switches to the long or regular pulse
        /// array if this window's selection changed, rebuilding the mapping for the new source. It
        /// then copies every metric column into the local holder and updates the paging controls.
        /// </summary>
        private void UpdateTableResultSource()
        {
            if (!IsSummaryPulseTable)
            {
                var tableKey = ResultData == ResultData.LongPulseTable ? "LongPulseTableResultArray" : "PulseTableResultArray";
                
                if (_pulseTable.Key != tableKey)
                {
                    _pulseTable = Data.SafeGet<SAListParameterArray<float>>(tableKey);
                    UpdateRowToPulseMapping();
                }
            }

            for (int i = 0; i < _pulseTable.Size; i++)
            {
                if (IsSummaryPulseTable)
                {
                    // The summary table keeps data only for top level, rise edge and width; every
                    // other column gets an empty array, so its cells resolve to an empty string.
                    switch ((TableMetric) i)
                    {
                        case TableMetric.TopLevel:
                        case TableMetric.RiseEdge:
                        case TableMetric.Width:
                            break;
                        default:
                            _localTableResultHolder.AddColumnRange(i, new float[0]);
                            continue;
                    }
                }

                _localTableResultHolder.AddColumnRange(i, _pulseTable[i].Value.RefArray);
            }

            // In target-only mode, paging counts only pulses from enabled target emitters instead
            // of all pulses.
            if (!IsDisplayModeTargetOnly())
            {
                UpdateVisibility(_pulseTable[0].Value.Length);
                UpdatePageNumbers(_pulseTable[0].Value.Length);
            }
            else
            {
                var count = GetNumberOfPulsesForTargetEmitter();
                UpdateVisibility(count);
                UpdatePageNumbers(count);
            }
        }

        /// <summary>
        /// Clicking a pulse row in a non-summary current-pulse table selects that single pulse for
        /// demodulation. With no sorting, row 4 on page 2 maps to pulse index 104, which becomes
        /// pulse number 105.
        /// </summary>
        private void OnTableSelectedRowIndexValueChanged(object sender, EventArgs e)
        {
            if (IsSummaryPulseTable || ResultData != ResultData.CurrentPulseStats || _isRefreshing)
            {
                return;
            }

            var tableRowSelectIndex = (int)((IViewValue)sender).Value;
            var pulseNumber = GetPulseIndex(tableRowSelectIndex) + 1;

            // Rows past the collected pulses are ignored, so only existing pulses are selected.
            if (pulseNumber > _localTableResultHolder.Columns[(int)TableMetric.TopLevel].Count)
            {
                return;
            }

            // The three parameter writes happen in one undoable change, so undo restores the
            // previous pulse selection in a single step.
            InstrumentServiceProvider.GetService<IUndoRedoManager>().TransactChange(
                ResourceCatalog.SoftpanelResources.Methods.SelectedPulses,
                () =>
                {
                    Data.SafeGet<IBooleanParameter>("DemodPulseSelPulsesUseAll").Value = false;
                    Data.SafeGet<IIntParameter>("DemodPulseSelPulsesStart").Value = pulseNumber;
                    Data.SafeGet<IIntParameter>("DemodPulseSelPulsesCount").Value = 1;
                });
        }

        /// <summary>
        /// Creates the page number, page string and Prev/Next actions. Prev and Next only step the
        /// page number; the page number's OnChange clamps it, redraws the table and updates button
        /// states and the "page / pages" text.
        /// </summary>
        private void AddPageNumberViewValues()
        {
            var localint = new LocalIntValue("LocalTablePageNumber")
            {
                LabelFunc = ResourceCatalog.SoftpanelResources.Methods.Page,
                Default = 1,

                OnChange = _ =>
                {
                    // Clamping here keeps Prev/Next and typed entries between 1 and the last page.
                    LocalTablePageNumber = ClipNepValue(LocalTablePageNumber);
                    PulseResultTable.Refresh();
                    if (!IsDisplayModeTargetOnly())
                    {
                        UpdateVisibility(_pulseTable[0].Value.Length);
                        UpdatePageNumbers(_pulseTable[0].Value.Length);
                    }
                    else
                    {
                        var count = GetNumberOfPulsesForTargetEmitter();
                        UpdateVisibility(count);
                        UpdatePageNumbers(count);
                    }
                },
                CalcStepFunc = ClipNepUpDownStep
            };

            AddValue(localint);

            var localstr = new LocalStringValue("LocalTablePageString")
            {
                LabelFunc = ResourceCatalog.SoftpanelResources.Methods.Page
            };
            AddValue(localstr);

            AddValue(new ActionValue("PreviousPage", null)
            {
                LabelFunc = () => "Prev",
                Action = () => { LocalTablePageNumber--; }
            });

            AddValue(new ActionValue("NextPage", null)
            {
                LabelFunc = () => "Next",
                Action = () => { LocalTablePageNumber++; }
            });

            // Sets the initial button states from the pulse count that matches the current display
            // mode.
            var pulseCount = IsDisplayModeTargetOnly()
                ? GetNumberOfPulsesForTargetEmitter()
                : (int)_pulseTable[0].Value.Length;

            UpdateVisibility(pulseCount);
        }

        private void AddColumns()
        {
            // note: the logic in GetTableMetric relies on the ordering of the columns defined below.
            // Changing the ordering of the columns would break this logic.
            var headerString = new[] { "Min", "Max", "RMS", "Avg", "Std Dev", "Count", "Median", "Mode" };

            // The first column shows the pulse number for pulse tables or the statistic name for
            // statistics tables.
            PulseResultTable.AddColumn(new TableResultColumn("HeaderIndex")
            {
                LabelFunction = ResourceCatalog.SoftpanelResources.Methods.Pulse, 
                GetFunction = i => GetHeader(i, headerString)
            });

            PulseResultTable.AddColumn(new TableResultColumn("TopLevel")
            {
                LabelFunction = () => "Top\nLevel\n(dBm)",
                GetFunction = i => GetResultFromTable(TableMetric.TopLevel, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("BaseLevel")
            {
                LabelFunction = () => "Base\nLevel\n(dBm)",
                GetFunction = i => GetResultFromTable(TableMetric.BaseLevel, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("TopBaseRatio")
            {
                LabelFunction = () => "Top/Base\n(dB)",
                GetFunction = i => GetResultFromTable(TableMetric.TopBaseRatio, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("OnLevel")
            {
                LabelFunction = () => "On\nLevel\n(dB)",
                GetFunction = i => GetResultFromTable(TableMetric.OnLevel, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("PeakLevel")
            {
                LabelFunction = () => "Peak\nLevel\n(dBm)",
                GetFunction = i => GetResultFromTable(TableMetric.PeakLevel, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("MeanLevel")
            {
                LabelFunction = () => "Mean\nLevel\n(dBm)",
                GetFunction = i => GetResultFromTable(TableMetric.MeanLevel, i)
            });
            PulseResultTable.AddColumn(new TableResultColumn("PeakToAvg")
            {
                LabelFunction = () => "Peak To\nAverage\n(dB)",
                GetFunction = i => GetResultFromTable(TableMetric.PeakToAverage, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("Droop")
            {
                LabelFunction = () => "Droop\n(%)",
                GetFunction = i => GetResultFromTable(TableMetric.Droop, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("DroopDB")
            {
                LabelFunction = () => "Droop\n(dB)",
                GetFunction = i => GetResultFromTable(TableMetric.DroopDb, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("DroopRate")
            {
                LabelFunction = () => "Droop\nRate\n(dB/µs)",
                GetFunction = i => GetResultFromTable(TableMetric.DroopRate, i, "F1")
            });

            PulseResultTable.AddColumn(new TableResultColumn("DroopStart")
            {
                LabelFunction = () => "Droop\nStart\n(dBm)",
                GetFunction = i => GetResultFromTable(TableMetric.DroopStart, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("DroopStop")
            {
                LabelFunction = () => "Droop\nStop\n(dBm)",
                GetFunction = i => GetResultFromTable(TableMetric.DroopStop, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("Overshoot")
            {
                LabelFunction = () => "Overshoot\n(%)",
                GetFunction = i => GetResultFromTable(TableMetric.Overshoot, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("OvershootDB")
            {
                LabelFunction = () => "Overshoot\n(dB)",
                GetFunction = i => GetResultFromTable(TableMetric.OvershootDb, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("Ripple")
            {
                LabelFunction = () => "Ripple\n(%)",
                GetFunction = i => GetResultFromTable(TableMetric.Ripple, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("RippleDB")
            {
                LabelFunction = () => "Ripple\n(dB)",
                GetFunction = i => GetResultFromTable(TableMetric.RippleDb, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("RiseTime")
            {
                LabelFunction = () => "Rise\nTime\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.RiseTime, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("RiseEdge")
            {
                LabelFunction = () => "Rise\nEdge\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.RiseEdge, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("FallTime")
            {
                LabelFunction = () => "Fall\nTime\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.FallTime, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("FallEdge")
            {
                LabelFunction = () => "Fall\nEdge\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.FallEdge, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("Width")
            {
                LabelFunction = () => "Width\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.Width, i, "F3")
            });

            PulseResultTable.AddColumn(new TableResultColumn("OffTime")
            {
                LabelFunction = () => "Off\nTime\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.OffTime, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PRI")
            {
                LabelFunction = () => "PRI\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.Pri, i, "F3")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PRF")
            {
                LabelFunction = () => "PRF\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.Prf, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("DutyCycle")
            {
                LabelFunction = () => "Duty\nCycle\n(%)",
                GetFunction = i => GetResultFromTable(TableMetric.DutyCycle, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("FreqMean")
            {
                LabelFunction = () => "Freq\nMean\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.FreqMean, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("FreqDiff")
            {
                LabelFunction = () => "Freq\nPls-Pls\nDiff (Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.FreqDiff, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("FreqPkDev")
            {
                LabelFunction = () => "Freq\nPk-Pk\nDev (Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.FreqPkDev, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("FreqErr")
            {
                LabelFunction = () => "Freq Error\nRMS (Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.FreqErr, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("FreqErrPeak")
            {
                LabelFunction = () => "Freq Error\nPeak (Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.FreqErrPeak, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("FreqErrPeakLoc")
            {
                LabelFunction = () => "Freq Error\nPeak Loc\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.FreqErrPeakLoc, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PhaseMean")
            {
                LabelFunction = () => "Phase\nMean\n(deg)",
                GetFunction = i => GetResultFromTable(TableMetric.PhaseMean, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PhaseDiff")
            {
                LabelFunction = () => "Phase\nPls-Pls\nDiff (deg)",
                GetFunction = i => GetResultFromTable(TableMetric.PhaseDiff, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PhasePkDev")
            {
                LabelFunction = () => "Phase\nPk-Pk\nDev (deg)",
                GetFunction = i => GetResultFromTable(TableMetric.PhasePkDev, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PhaseErr")
            {
                LabelFunction = () => "Phase\nError\nRMS (deg)",
                GetFunction = i => GetResultFromTable(TableMetric.PhaseErr, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PhaseErrPeak")
            {
                LabelFunction = () => "Phase\nError\nPeak (deg)",
                GetFunction = i => GetResultFromTable(TableMetric.PhaseErrPeak, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PhaseErrPeakLoc")
            {
                LabelFunction = () => "Phase Error\nPeak Loc\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.PhaseErrPeakLoc, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmMean")
            {
                LabelFunction = () => "Best-Fit\nFM Mean\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmMean, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmStart")
            {
                LabelFunction = () => "Best-Fit\nFM Start\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmStart, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmStop")
            {
                LabelFunction = () => "Best-Fit\nFM Stop\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmStop, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmPeakDev")
            {
                LabelFunction = () => "Best-Fit\nFM Pk Dev\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmPeakDev, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmSlope")
            {
                LabelFunction = () => "Best-Fit\nFM Slope\n(Hz/µs)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmSlope, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmInl")
            {
                LabelFunction = () => "Best-Fit\nFM INL\n(%)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmInl, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("Modulation")
            {
                LabelFunction = () => "Mod",
                GetFunction = i => GetResultFromTable(TableMetric.Modulation, i, "Modulation"),
            });

            PulseResultTable.AddColumn(new TableResultColumn("BarkerCode")
            {
                LabelFunction = () => "Mod\nCode",
                GetFunction = i => GetResultFromTable(TableMetric.BarkerCode, i, "ModCode"),
            });

            PulseResultTable.AddColumn(new TableResultColumn("ChipCount")
            {
                LabelFunction = () => "Chip\nCount",
                GetFunction = i => GetResultFromTable(TableMetric.ChipCount, i, "D"),
            });

            PulseResultTable.AddColumn(new TableResultColumn("DetectedBits")
            {
                LabelFunction = () => "Bits",
                GetFunction = GetDemodBitsFromTable,
            });

            PulseResultTable.AddColumn(new TableResultColumn("ChipWidth")
            {
                LabelFunction = () => "Chip\nWidth\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.ChipWidth, i, "G5"),
            });

            PulseResultTable.AddColumn(new TableResultColumn("ChipOffset")
            {
                LabelFunction = () => "Chip\nOffset\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.ChipOffset, i, "G5"),
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmStart2")
            {
                LabelFunction = () => "Best-Fit\nFM Start2\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmStart2, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmStop2")
            {
                LabelFunction = () => "Best-Fit\nFM Stop2\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmStop2, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmSlope2")
            {
                LabelFunction = () => "Best-Fit\nFM Slope2\n(Hz/µs)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmSlope2, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitFmInl2")
            {
                LabelFunction = () => "Best-Fit\nFM INL2\n(%)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitFmInl2, i)
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitApexFrequency")
            {
                LabelFunction = () => "Best-Fit\nApex Freq\n(Hz)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitApexFrequency, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("BestFitApexOffsetTime")
            {
                LabelFunction = () => "Best-Fit\nApex Time\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.BestFitApexOffsetTime, i, "G5")
            });


            // Eleven coefficient columns, Coef0 through Coef10, each reading the metric at Coef0
            // plus its offset. The copy into currentIndex gives each lambda its own value;
            // capturing the loop variable would give every column the final value.
            for (var index = 0; index <= 10; index++)
            {
                var currentIndex = index;
                PulseResultTable.AddColumn(new TableResultColumn($"Coef{index}")
                {
                    LabelFunction = () => $"Coef {currentIndex}",
                    GetFunction = i => GetResultFromTable((int)TableMetric.Coef0 + currentIndex, i, "G5")
                });
            }

            PulseResultTable.AddColumn(new TableResultColumn("PeakRho")
            {
                LabelFunction = () => "Peak Rho",
                GetFunction = i => GetResultFromTable(TableMetric.PeakRho, i, "U4")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PeakSidelobeLevel")
            {
                LabelFunction = () => "Peak Sidelobe\nLevel\n(dB)",
                GetFunction = i => GetResultFromTable(TableMetric.PeakSidelobeLevel, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PeakSidelobeTime")
            {
                LabelFunction = () => "Peak Sidelobe\nLoc\n(sec)",
                GetFunction = i => GetResultFromTable(TableMetric.PeakSidelobeTime, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("PulseCompressionRatio")
            {
                LabelFunction = () => "Pulse Comp\nRatio\n(%)",
                GetFunction = i => GetResultFromTable(TableMetric.PulseCompressionRatio, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("MainlobeWidth")
            {
                LabelFunction = () => "Mainlobe\nWidth\n",
                GetFunction = i => GetResultFromTable(TableMetric.MainlobeWidth, i, "G5")
            });

            PulseResultTable.AddColumn(new TableResultColumn("Score")
            {
                LabelFunction = () => "Score",
                GetFunction = i => GetResultFromTable(TableMetric.Score, i, "U3")
            });

            // Every column shares the emitter color lookup. Each row reports the same sort value,
            // so the order shown comes from _rowToPulseMapping, which UpdateRowToPulseMapping
            // builds from the chosen sort column.
            if (!IsSummaryPulseTable)
            {
                Func<int, object> getCellStyle = GetCellStyle;
                foreach (TableResultColumn tableResultColumn in PulseResultTable.Columns)
                {
                    tableResultColumn.StyleFunc = getCellStyle;
                    tableResultColumn.GetSortValueFunc = _ => 0;
                }
            }
        }

        /// <summary>
        /// Precomputes the style for each row index up to the number of emitter IDs, reusing the
        /// array when its length is unchanged.
        /// </summary>
        private void InitializeCellStyles()
        {
            var count = _detectedEmitterIDs.Value.Length;

            if (_cellStyles == null || _cellStyles.Length != count)
            {
                _cellStyles = new object[count];
            }

            for (int i = 0; i < count; ++i)
            {
                _cellStyles[i] = GetRowColor(i);
            }
        }

        /// <summary>
        /// Uses the cached style when available; rows past the cache are computed on each call.
        /// </summary>
        private object GetCellStyle(int rowIndex)
        {
            if (rowIndex < _cellStyles.Length)
            {
                return _cellStyles[rowIndex];
            }

            return GetRowColor(rowIndex);
        }

        /// <summary>
        /// Only current-pulse results are colored. The row is mapped through GetPulseIndex, so
        /// colors stay with their pulse after sorting and paging. Emitter IDs 1 to 4 get fixed
        /// brushes, and any other ID gets null, which leaves the default style.
        /// </summary>
        private object GetRowColor(int rowIndex)
        {
            if (_resultData == ResultData.CurrentPulseStats)
            {
                var id = GetEmitterId(rowIndex);

                switch (id)
                {
                    case 1:
                        return FilledColors.Green;
                    case 2:
                        return Brushes.Magenta;
                    case 3:
                        return Brushes.Cyan;
                    case 4:
                        return Brushes.Orange;
                }
            }

            return null;
        }

        /// <summary>
        /// Column positions start at -1 so the first column (pulse number) is skipped and stays
        /// visible; every other column is shown only if it is one of the three summary metrics.
        /// </summary>
        private void HideNonSummaryColumns()
        {
            var columnIndex = -1;

            foreach (var tableColumnBase in PulseResultTable.Columns.OfType<TableColumnBase>())
            {
                if (columnIndex >= 0)
                {
                    tableColumnBase.IsVisible = tableColumnBase.Name == "TopLevel" || tableColumnBase.Name == "RiseEdge" || tableColumnBase.Name == "Width";
                }

                ++columnIndex;
            }
        }

        /// <summary>
        /// Recomputes column visibility when any of the three visibility lists or this window's
        /// result selection changes.
        /// </summary>
        private void AddColumnVisibilityDependency()
        {
            this.AddValue(new DependencyValue(Data, "PulseTableColumnVisibility",
                Data["PulseTableColumnVisibility"], Data["CurrentStatsColumnVisibility"], Data["CumulativeStatsColumnVisibility"], GetWindowResultSelectionParameter())
            {
                ChangedAction = OnColumnVisibilityChanged
            });
        }

        /// <summary>
        /// Sorting is allowed only for the two per-pulse results. Switching to statistics, or
        /// turning off the sorted flag, clears any active sort so the mapping falls back to pulse
        /// order.
        /// </summary>
        private void AddTableSortingDependency()
        {
            this.AddValue(new DependencyValue(Data, "IsTableColumnSorted", "IsTableColumnSorted", GetWindowResultSelectionParameter())
            {
                ChangedAction = () =>
                {
                    var resultTypeSupportsSorting = new[] { ResultData.CurrentPulseStats, ResultData.LongPulseTable }.Contains(ResultData);

                    if (!resultTypeSupportsSorting || !Data.SafeGetValue<bool>("IsTableColumnSorted"))
                    {
                        PulseResultTable.SortDescriptions.Clear();
                    }

                    foreach (TableResultColumn column in PulseResultTable.Columns)
                    {
                        column.CanUserSort = resultTypeSupportsSorting;
                    }
                }
            });
        }

        /// <summary>
        /// Clones the shared "Result" value and rebinds it to this window's own entry in
        /// WindowResultSelection, so each window picks its result independently; a change updates
        /// the window title.
        /// </summary>
        private void AddResultViewValue()
        {
            var resultViewValue = ((EnumParamValue)ViewData["Result"]).Clone();

            resultViewValue.SafeSwapParam(GetWindowResultSelectionParameter());
            resultViewValue.OnChange = () => NotifyOfPropertyChange(() => this.WindowTitle);

            this.AddValue("Result", resultViewValue);
        }

        // Counts the number of pulses that have a valid target emitter ID and are enabled for display.
        private int GetNumberOfPulsesForTargetEmitter()
        {
            if (_detectedEmitterIDs == null)
            {
                return 0;
            }

            // NaN IDs become -1 and are excluded. ID N checks flag N-1, so IDs [1, NaN, 2, 0, 1]
            // with flags [true, false] count 2.
            return ((System.Collections.IEnumerable)_detectedEmitterIDs.Value).Cast<float>()
                .Select(value => float.IsNaN(value) ? -1 : (int) value)
                .Count(id => id > 0 && _emitterDisplayEnabledFlags[id - 1]);
        }

        /// <summary>
        /// Shows text such as "2 / 5" built from the current page and the page count for the given
        /// pulse count.
        /// </summary>
        private void UpdatePageNumbers(int pulseCount)
        {
            this.Values["LocalTablePageString"].Value = $"{LocalTablePageNumber} / {GetMaxPageNumber(pulseCount)}";
        }

        private void AdjustPageNumberForTargetOnly()
        {
            // Keep the page number within the number of pages that are available.
            if (ResultData == ResultData.CurrentPulseStats && LocalTablePageNumber > GetMaxPageNumber())
            {
                LocalTablePageNumber = GetMaxPageNumber();
            }
        }

        /// <summary>
        /// Reads the cached _resultData, so it reflects the last Refresh; target-only filtering
        /// applies only to current-pulse results.
        /// </summary>
        private bool IsDisplayModeTargetOnly()
        {
            return _resultData == ResultData.CurrentPulseStats && Data.SafeGetValue<Enum>("EmitterPulseDisplayMode")
                .Equals(EmitterPulseDisplayModeType.TargetOnly);
        }

        /// <summary>
        /// Clamps a page number into 1..last page; with 3 pages, 0 becomes 1 and 5 becomes 3.
        /// </summary>
        private int ClipNepValue(int value)
        {
            if (value < 1)
            {
                return 1;
            }

            var maxPage = GetMaxPageNumber();
            if (value >= maxPage)
            {
                return maxPage;
            }

            return value;
        }

        /// <summary>
        /// Cancels a step that would leave the page range: with 3 pages, stepping +1 from page 3
        /// returns 0, and stepping -1 from page 1 returns 0.
        /// </summary>
        private int ClipNepUpDownStep(int value, int step)
        {
            if (step > 0)
            {
                if (value >= GetMaxPageNumber())
                {
                    step = 0;
                }
            }
            else if (step < 0)
            {
                if (value == 1)
                {
                    step = 0;
                }
            }

            return step;
        }

        /// <summary>
        /// Reads the live array length for the current source rather than _pulseTable, so it stays
        /// correct even before UpdateTableResultSource switches arrays.
        /// </summary>
        private int GetMaxPageNumber()
        {
            var tableKey = IsFullRangePulseTable() ? "LongPulseTableResultArray" : "PulseTableResultArray";

            var pulseCount = !IsDisplayModeTargetOnly()
                ? Data.SafeGet<SAListParameterArray<float>>(tableKey)[0].Value.Length
                : GetNumberOfPulsesForTargetEmitter();

            return GetMaxPageNumber(pulseCount);
        }

        private int GetMaxPageNumber(int pulseCount)
        {
            // Rounds up and never returns less than 1: 250 pulses give 3 pages, and 0 pulses give
            // 1 page.
            var maxPageNumber = (int)Math.Ceiling((double)pulseCount / _tableRowMaxCount);

            if (maxPageNumber < 1)
            {
                maxPageNumber = 1;
            }

            return maxPageNumber;
        }

        private bool IsFullRangePulseTable()
        {
            return IsSummaryPulseTable
                   || _resultData == ResultData.LongPulseTable;
        }

        /// <summary>
        /// Summary tables show the page text but hide Prev/Next. Per-pulse tables disable Prev on
        /// page 1 and Next on the last page.
        /// </summary>
        private void UpdateVisibility(int pulseCount)
        {
            var previousAction = (ActionValue)this.Values["PreviousPage"];
            var nextAction = (ActionValue)this.Values["NextPage"];
            var tablePageStringValue = (LocalStringValue)this.Values["LocalTablePageString"];

            if (IsSummaryPulseTable || _resultData == ResultData.CurrentPulseStats || _resultData == ResultData.LongPulseTable)
            {
                tablePageStringValue.Visibility = VisibilityType.Visible;

                if (IsSummaryPulseTable)
                {
                    previousAction.Visibility = VisibilityType.Collapsed;
                    nextAction.Visibility = VisibilityType.Collapsed;
                }
                else
                {
                    previousAction.Visibility = LocalTablePageNumber != 1 ? VisibilityType.Visible : VisibilityType.Disabled;
                    nextAction.Visibility = LocalTablePageNumber < GetMaxPageNumber(pulseCount) ? VisibilityType.Visible : VisibilityType.Disabled;
                }
            }
            else
            {
                // Current stats and cumulative stats.
                previousAction.Visibility = VisibilityType.Collapsed;
                nextAction.Visibility = VisibilityType.Collapsed;
                tablePageStringValue.Visibility = VisibilityType.Collapsed;
            }
        }

        /// <summary>
        /// For statistics, rows are labeled by the header list; for pulse tables, by the 1-based
        /// pulse number from the mapping, so a sorted row still shows its original pulse number.
        /// Rows beyond the mapping stay blank.
        /// </summary>
        private string GetHeader(int rowIndex, string[] headerString)
        {
            switch (_resultData)
            {
                case ResultData.CurrentStats:
                case ResultData.CumulativeStats:
                    return rowIndex < headerString.Length ? headerString[rowIndex] : string.Empty;

                case ResultData.LongPulseTable:
                {
                    var pulseIndex = GetPulseIndex(rowIndex);
                    return pulseIndex >= 0 ? (pulseIndex + 1).ToString() : string.Empty;
                }

                case ResultData.CurrentPulseStats:
                default:
                {
                    var pulseIndex = GetPulseIndex(rowIndex);
                    return pulseIndex >= 0 ? (pulseIndex + 1).ToString() : string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the emitter ID for a row's pulse, or -1 when the row is unmapped, the ID list is
        /// shorter, or the ID is NaN.
        /// </summary>
        private int GetEmitterId(int rowIndex)
        {
            if (_detectedEmitterIDs == null)
            {
                return -1;
            }

            var pulseIndex = GetPulseIndex(rowIndex);

            if (pulseIndex < 0 || _detectedEmitterIDs.Value.Length <= pulseIndex)
            {
                return -1;
            }

            if (!float.IsNaN(_detectedEmitterIDs.Value[pulseIndex]))
            {
                return (int)_detectedEmitterIDs.Value[pulseIndex];
            }

            return -1;
        }

        /// <summary>
        /// Each result type has its own visibility list; entry k controls the column after the
        /// pulse-number column, and columns beyond the list's length are hidden.
        /// </summary>
        private void OnColumnVisibilityChanged()
        {
            string parameterKey;

            switch (ResultData)
            {
                case ResultData.CurrentPulseStats:
                case ResultData.LongPulseTable:
                    parameterKey = "PulseTableColumnVisibility";
                    break;
                case ResultData.CurrentStats:
                    parameterKey = "CurrentStatsColumnVisibility";
                    break;
                case ResultData.CumulativeStats:
                    parameterKey = "CumulativeStatsColumnVisibility";
                    break;
                default:
                    parameterKey = null;
                    break;
            }

            if (string.IsNullOrEmpty(parameterKey))
            {
                return;
            }

            var columnVisibility = Data.SafeGet<IListParameter>(parameterKey).Value;
            var columnIndex = -1;

            foreach (var tableColumnBase in PulseResultTable.Columns.OfType<TableColumnBase>())
            {
                if (columnIndex >= 0)
                {
                    tableColumnBase.IsVisible = columnIndex < columnVisibility.Length ? (bool)columnVisibility[columnIndex] : false;
                }

                ++columnIndex;
            }
        }

        /// <summary>
        /// Only valid for non-summary windows, because the summary's negative ResultIndex is not a
        /// valid array index; the ResultData property guards this.
        /// </summary>
        private IEnumParameter GetWindowResultSelectionParameter()
        {
            return Data.SafeGet<IEnumParameterArray>("WindowResultSelection")[ResultIndex];
        }

        /// <summary>
        /// Summary tables have no selection parameter and always behave as current-pulse results.
        /// </summary>
        private ResultData ResultData
        {
            get
            {
                if (!IsSummaryPulseTable)
                {
                    return (ResultData)GetWindowResultSelectionParameter().Value;
                }

                return ResultData.CurrentPulseStats;
            }
        }

        /// <summary>
        /// Only the two statistics results have arrays here; GetResultFromTable calls this only for
        /// those cases.
        /// </summary>
        private SAListParameterArray<float> GetTableData(ResultData resultData)
        {
            switch (resultData)
            {
                case ResultData.CurrentStats:
                    return Data.SafeGet<SAListParameterArray<float>>("CurrentStatsTableResultArray");
                case ResultData.CumulativeStats:
                    return Data.SafeGet<SAListParameterArray<float>>("CumulativeStatsTableResultArray");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Current pulses show at least DemodPulseDetectionMaxCount rows, capped at one page. For
        /// example, 40 collected pulses with a maximum of 60 give 60 rows, and rows 40–59 resolve
        /// to no pulse and show blank. Target-only mode counts just the matching pulses.
        /// </summary>
        private int GetTableRowCount()
        {
            switch (ResultData)
            {
                case ResultData.CurrentPulseStats:

                    var numRows = 0;

                    if (!IsDisplayModeTargetOnly())
                    {
                        if (_localTableResultHolder.Columns.Count != 0)
                        {
                            numRows = _localTableResultHolder.Columns[(int)TableMetric.TopLevel].Count;
                        }

                        numRows = Math.Max(numRows, Data.SafeGetValue<int>("DemodPulseDetectionMaxCount"));
                    }
                    else
                    {
                        numRows = GetNumberOfPulsesForTargetEmitter();
                    }

                    return Math.Min(numRows, _tableRowMaxCount);

                case ResultData.CurrentStats:
                    return CurrentStatsTableRowCount;

                case ResultData.CumulativeStats:
                    return CumulativeStatsTableRowCount;

                case ResultData.LongPulseTable:
                    return Math.Min(_localTableResultHolder.Columns[(int)TableMetric.TopLevel].Count, _tableRowMaxCount);

                default:
                    return 0;
            }
        }

        /// <summary>
        /// A change in sort column or direction, in target-only mode, in the enabled emitter flags,
        /// or a newer measurement timestamp all require a rebuild.
        /// </summary>
        private bool NeedsRowToPulseMappingUpdate()
        {
            var needsUpdate = PulseResultTable.SortDescriptions.Count == 0
                ? _previousSortDescription != null
                : _previousSortDescription == null || !PulseResultTable.SortDescriptions.First().Equals(_previousSortDescription);

            return needsUpdate
                   || _isDisplayModeTargetOnly != _wasDisplayModeTargetEmitterOnly
                   || _previousEmitterDisplayEnabledFlags == null
                   || !_emitterDisplayEnabledFlags.SequenceEqual(_previousEmitterDisplayEnabledFlags)
                   || Measurement.GetInterface<IDisplaySyncRoot>().TimeStamp > _previousRefreshTimeStamp;
        }

        /// <summary>
        /// Publishes whether a sort is active, then builds the row order. Sorted results order
        /// pulse indices by the sort column's values. LINQ OrderBy is stable, so equal values keep
        /// pulse order, and float comparison places NaN first in ascending order. Target-only mode
        /// then keeps only pulses whose emitter ID is positive and enabled.
        /// </summary>
        private void UpdateRowToPulseMapping()
        {
            var resultSorted = PulseResultTable.SortDescriptions.Count > 0;
            Data.SafeGet<IBooleanParameter>("IsTableColumnSorted").Value = resultSorted;

            IEnumerable<int> pulseNumbers;

            if (resultSorted)
            {
                var sortName = PulseResultTable.SortDescriptions.First().PropertyName;
                // Sort values come from the full pulse array, not the page, so sorting reorders
                // every pulse across all pages.
                var values = (float[])_pulseTable[(int)GetTableMetric(sortName)].Value.ToArray();

                var valuesWithPulseNumber = Enumerable.Range(0, values.Length).Select(i => Tuple.Create(i, values[i]));

                if (PulseResultTable.SortDescriptions.First().Direction == ListSortDirection.Ascending)
                {
                    valuesWithPulseNumber = valuesWithPulseNumber.OrderBy(t => t.Item2);
                }
                else
                {
                    valuesWithPulseNumber = valuesWithPulseNumber.OrderByDescending(t => t.Item2);
                }

                pulseNumbers = valuesWithPulseNumber.Select(t => t.Item1);
            }
            else
            {
                pulseNumbers = Enumerable.Range(0, _pulseTable[(int) TableMetric.TopLevel].Value.Length);
            }

            if (_isDisplayModeTargetOnly)
            {
                pulseNumbers = pulseNumbers.Where(i =>
                    i < _detectedEmitterIDs.Value.Length
                    && !float.IsNaN(_detectedEmitterIDs.Value[i])
                    && (int)_detectedEmitterIDs.Value[i] > 0
                    && _emitterDisplayEnabledFlags[(int)_detectedEmitterIDs.Value[i] - 1]);
            }

            // Materializing here fixes the order and filter against the current flags, so later
            // calls to GetPulseIndex are simple lookups.
            _rowToPulseMapping = pulseNumbers.ToArray();
        }

        /// <summary>
        /// Finds the column's position by name; for example, a column at position 3 yields metric
        /// value 4.
        /// </summary>
        private TableMetric GetTableMetric(string name)
        {
            var columnIndex = 0;

            foreach (ITableColumn column in PulseResultTable.Columns)
            {
                if (column.Name == name)
                {
                    break;
                }

                ++columnIndex;
            }

            // The HeaderIndex column maps to the first metric; every other column maps to its position plus one.
            return columnIndex == 0 ? 0 : (TableMetric)(columnIndex + 1);
        }

        /// <summary>
        /// Adds the page offset to the row and looks it up in the mapping: row 7 on page index 2
        /// gives slot 207. Negative rows and slots past the mapping return -1.
        /// </summary>
        private int GetPulseIndex(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return -1;
            }

            var i = rowIndex + (_pageIndex * _tableRowMaxCount);

            return i >= _rowToPulseMapping.Length ? -1 : _rowToPulseMapping[i];
        }

        /// <summary>
        /// Builds a new array of the per-emitter enable flags, where index N-1 belongs to emitter
        /// ID N.
        /// </summary>
        private bool[] GetEmitterDisplayEnabledFlags()
        {
            return Data.SafeGet<IParameterArray>("TargetEmitterDisplayEnable")
                .OfType<IBooleanParameter>()
                .Select(parameter => parameter.Value)
                .ToArray();
        }

        /// <summary>
        /// After the base state is written, the parent writes this window's result selection into
        /// the same element, keyed by ResultIndex; the parent must be a PulseViewModel.
        /// </summary>
        public override void Serialize(XElement element)
        {
            base.Serialize(element);

            ((PulseViewModel)Parent).ExportWindowResultSelection(ResultIndex, element);
        }

        /// <summary>
        /// Restores the base state first, then the parent reads back this window's result selection
        /// from the same element.
        /// </summary>
        public override void Deserialize(XElement element)
        {
            base.Deserialize(element);

            ((PulseViewModel)Parent).ImportWindowResultSelection(ResultIndex, element);
        }

        #endregion
    }
}
