/*
 * Builds the noise figure result grid: a frequency column plus seven result columns, each reading
 * from a cached snapshot of the measurement's result arrays. When the table refreshes its source,
 * UpdateResultTableSource copies the display frequency list, decides whether corrected data
 * applies, and pulls every result array into the private TableResultSource. The row count, cell
 * getters and style functions then read only that snapshot. In table view there is one row per
 * frequency; otherwise a single row follows the table position parameter. The selected row is
 * written back to the table position, and column visibility follows seven show flags.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.NoiseFigure;
    using Agilent.SA.Types;
    using Keysight.XFramework.Presentation;
    using System.Linq;
    using System.Windows.Media;

    internal class TableResultViewData : ViewData
    {
        /// <summary>
        /// Column names serve both as keys when the columns are added and when AddResultDisplayDep
        /// looks them up to set visibility, so a rename here must stay consistent in both places.
        /// </summary>
        private static readonly string NoiseFigure = "NoiseFigure";
        private static readonly string Gain = "Gain";
        private static readonly string NoiseFactor = "NoiseFactor";
        private static readonly string YFactor = "YFactor";
        private static readonly string TEffective = "TEffective";
        private static readonly string PHot = "PHot";
        private static readonly string PCold = "PCold";

        private static readonly string DbUnit = "dB";
        private static readonly string KelvinUnit = "K";

        private static readonly string Trace1Annot = "(TRC1)";
        private static readonly string Trace2Annot = "(TRC2)";
        private static readonly string Trace12Annot = "(TRC1&2)";

        /// <summary>
        /// Brush returned by GetStyle for cells whose value is missing, NaN or positive infinity.
        /// </summary>
        private static readonly SolidColorBrush InvalidResultStyle = Brushes.Red;

        private LocalDataTable _resultTable;
        private LocalIntValue _selectedIndex;

        private IListParameter _displayFreqList;

        /// <summary>
        /// One-based point index; the selected row is this value minus one, and the single-row view
        /// shows that point.
        /// </summary>
        private IIntParameter _tablePosition;
        private INoiseFigureResults _nfResults;
        private IOnOffParameter _applyCal;
        private IEnumParameter _calType;
        private IBooleanParameter _continuesMode;
        private IBooleanParameter _showNfig;
        private IBooleanParameter _showGain;
        private IBooleanParameter _showNFac;
        private IBooleanParameter _showYFac;
        private IBooleanParameter _showTeff;
        private IBooleanParameter _showPHot;
        private IBooleanParameter _showPCold;

        /// <summary>
        /// Recomputed on each source update and read by the style lambdas at call time; before the
        /// first update they receive false.
        /// </summary>
        private bool _isCorrected = false;

        /// <summary>
        /// True gives one row per display frequency; false gives a single row driven by the table
        /// position.
        /// </summary>
        private readonly bool _isTableView;
        /// <summary>
        /// Snapshot of frequencies and result arrays that every column getter reads, so cells stay
        /// consistent with each other between updates.
        /// </summary>
        private TableResultSource _resultSource;
        /// <summary>
        /// Get the GridData
        /// </summary>
        public LocalDataTable ResultTable
        {
            get
            {
                return this._resultTable;
            }
        }

        public LocalIntValue SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
        }


        /// <summary>
        /// The order matters: the result source must exist before the table can ask for its row
        /// count, and the parameters must be fetched before AddSelectedIndex and
        /// AddResultDisplayDep capture them.
        /// </summary>
        public TableResultViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext, bool isTableView)
            : base(meas, info, serviceContext)
        {
            this._isTableView = isTableView;
            this._nfResults = meas.GetInterface<INoiseFigureResults>();
            this._resultSource = new TableResultSource();
            this.InitDataObjects();
            this.AddResultTable();
            this.AddSelectedIndex();
            this.AddResultDisplayDep();
        }

        private void InitDataObjects()
        {
            this._displayFreqList = base.Data.SafeGet<IListParameter>(NameStrings.DisplayFreqList);
            this._tablePosition = base.Data.SafeGet<IIntParameter>(NameStrings.TablePosition);
            this._applyCal = this.Data.SafeGet<IOnOffParameter>("ApplyCal");
            this._calType = base.Data.SafeGet<IEnumParameter>(NameStrings.CalibrationType);
            this._continuesMode = this.Data.SafeGet<IBooleanParameter>("Continuous Mode");
            this._showNfig = base.Data.SafeGet<IBooleanParameter>(NameStrings.ShowNfig);
            this._showGain = base.Data.SafeGet<IBooleanParameter>(NameStrings.ShowGain);
            this._showNFac = base.Data.SafeGet<IBooleanParameter>(NameStrings.ShowNFac);
            this._showYFac = base.Data.SafeGet<IBooleanParameter>(NameStrings.ShowYFac);
            this._showTeff = base.Data.SafeGet<IBooleanParameter>(NameStrings.ShowTeff);
            this._showPHot = base.Data.SafeGet<IBooleanParameter>(NameStrings.ShowPHot);
            this._showPCold = base.Data.SafeGet<IBooleanParameter>(NameStrings.ShowPCold);
        }

        private void AddResultTable()
        {
            // The table asks GetRowCount for its size, calls UpdateResultTableSource to refresh
            // the snapshot, and resets when the row count changes, e.g. when the display frequency
            // list grows or shrinks.
            this._resultTable = new LocalDataTable("ResultTable")
            {
                RowCountFunction = GetRowCount,
                UseResetWhenRowSizeIsChanged = true,
                UpdateResultSource = UpdateResultTableSource
            };
            // The frequency column has no style function and is not among the columns whose
            // visibility AddResultDisplayDep sets.
            this._resultTable.AddColumn(new TableResultColumn("Frequency")
            {
                LabelFunction = () => SoftpanelResources.Methods.Frequency(),
                GetFunction = (index) => GetFreq(index),
            });
            this._resultTable.AddColumn(new TableResultColumn(NoiseFigure)
            {
                LabelFunction = GetNfigColumnHearder,
                GetFunction = (index) => GetResult(index, NFTraceDataType.NF, DbUnit),
                StyleFunc = (index) => GetStyle(index, NFTraceDataType.NF, this._isCorrected),
            });
            // Gain passes true for correction in both the style call and the source fetch, so its
            // validity check does not depend on the calibration state.
            this._resultTable.AddColumn(new TableResultColumn(Gain)
            {
                LabelFunction = GetGainColumnHearder,
                GetFunction = (index) => GetResult(index, NFTraceDataType.G, DbUnit),
                StyleFunc = (index) => GetStyle(index, NFTraceDataType.G, true),
            });
            // The noise factor is unitless, so the empty unit leaves only the trailing space after
            // the number.
            this._resultTable.AddColumn(new TableResultColumn(NoiseFactor)
            {
                LabelFunction = GetNfacColumnHearder,
                GetFunction = (index) => GetResult(index, NFTraceDataType.NFAC, string.Empty),
                StyleFunc = (index) => GetStyle(index, NFTraceDataType.NFAC, this._isCorrected),
            });
            this._resultTable.AddColumn(new TableResultColumn(YFactor)
            {
                LabelFunction = GetYFacColumnHearder,
                GetFunction = (index) => GetResult(index, NFTraceDataType.YFAC, DbUnit),
                StyleFunc = (index) => GetStyle(index, NFTraceDataType.YFAC, this._isCorrected),
            });
            this._resultTable.AddColumn(new TableResultColumn(TEffective)
            {
                LabelFunction = GetTeffColumnHearder,
                GetFunction = (index) => GetResult(index, NFTraceDataType.TNF, KelvinUnit),
                StyleFunc = (index) => GetStyle(index, NFTraceDataType.TNF, this._isCorrected),
            });
            this._resultTable.AddColumn(new TableResultColumn(PHot)
            {
                LabelFunction = GetPhotColumnHearder,
                GetFunction = (index) => GetResult(index, NFTraceDataType.PHOT, DbUnit),
                StyleFunc = (index) => GetStyle(index, NFTraceDataType.PHOT, this._isCorrected),
            });
            this._resultTable.AddColumn(new TableResultColumn(PCold)
            {
                LabelFunction = GetPcoldColumnHearder,
                GetFunction = (index) => GetResult(index, NFTraceDataType.PCOLD, DbUnit),
                StyleFunc = (index) => GetStyle(index, NFTraceDataType.PCOLD, this._isCorrected),
            });
            base.AddValue(this._resultTable);
        }

        private void AddSelectedIndex()
        {
            // Maps the zero-based grid selection to the one-based table position: selecting row 0
            // sets TablePosition to 1.
            _selectedIndex = new LocalIntValue("SelectedIndex")
            {
                OnChange = (val) =>
                {
                    int value = val + 1;
                    // Writing only on a real change keeps this handler and the view model's
                    // Refresh, which sets the selection from TablePosition minus one, from setting
                    // each other again.
                    if (value != this._tablePosition.Value)
                    {
                        _tablePosition.Value = value;
                    }
                },
            };
            base.AddValue(_selectedIndex);
        }

        /// <summary>
        /// Header is the localized name, a line break, then any trace annotation from
        /// GetTraceAnnot.
        /// </summary>
        private string GetNfigColumnHearder()
        {
            return SoftpanelResources.NoiseFigure + GetTraceAnnot(NFTraceDataType.NF);
        }

        private string GetGainColumnHearder()
        {
            return SoftpanelResources.Gain + GetTraceAnnot(NFTraceDataType.G);
        }

        private string GetNfacColumnHearder()
        {
            return SoftpanelResources.NoiseFactor + GetTraceAnnot(NFTraceDataType.NFAC);
        }

        private string GetTeffColumnHearder()
        {
            return SoftpanelResources.TEffective + GetTraceAnnot(NFTraceDataType.TNF);
        }

        private string GetYFacColumnHearder()
        {
            return SoftpanelResources.YFactor + GetTraceAnnot(NFTraceDataType.YFAC);
        }

        private string GetPhotColumnHearder()
        {
            return SoftpanelResources.PHot + GetTraceAnnot(NFTraceDataType.PHOT);
        }

        private string GetPcoldColumnHearder()
        {
            return SoftpanelResources.PCold + GetTraceAnnot(NFTraceDataType.PCOLD);
        }

        private void UpdateResultTableSource()
        {
            // Copies the frequency list into an array so later reads use a fixed snapshot.
            double[] freqList = this._displayFreqList.Value.ToArray();

            // Correction state is settled before the arrays are fetched, so the style lambdas that
            // read _isCorrected match the data just loaded.
            this._isCorrected = IsCorrected();
            _resultSource.UpdateResultTableSource(freqList, _isTableView, _isCorrected, _nfResults);
        }

        /// <summary>
        /// In table view the requested row is returned unchanged. In the single-row view the
        /// argument is ignored and the row comes from TablePosition.
        /// </summary>
        private int GetRowIndex(int index)
        {
            if (!this._isTableView)
            {
                // After a finished single measurement outside continuous mode the current position
                // is used; otherwise the previous position is used. Example: TablePosition 5 gives
                // row 4.
                if (this._nfResults.OneMeasurementDone == true && this._continuesMode.Value == false)
                {
                    index = this._tablePosition.Value - 1;
                }
                else
                {
                    index = this._tablePosition.PreviousValue - 1;
                }
                // A position of 0 would give -1, so the row is clamped to the first point.
                if (index < 0)
                {
                    index = 0;
                }
            }
            return index;
        }

        private string GetFreq(int index)
        {
            index = GetRowIndex(index);
            // An empty or shorter frequency list yields a blank cell instead of an out-of-range
            // read.
            if (index >= _resultSource.FreqList.Length)
            {
                return string.Empty;
            }
            double hz = _resultSource.FreqList[index];
            // Formats the number and its scaled unit separately and joins them with a space.
            return NumericStringFormatter.DoubleToFrequencyString(hz) + " " +
                NumericStringFormatter.FreqUnitString(hz);
        }

        private void AddResultDisplayDep()
        {
            object[] dependentList = new object[]
            {
                this._showGain,
                this._showNFac,
                this._showNfig,
                this._showPCold,
                this._showPHot,
                this._showTeff,
                this._showYFac
            };
            // The changed action sets each result column's IsVisible from its show flag, looking
            // the column up by the shared name constants; the seven flags are the dependencies
            // passed in.
            this.AddValue(new DependencyValue(this.Data, "ResultDisplayDep", true, dependentList)
            {
                ChangedAction = () =>
                {
                    (this._resultTable.Columns[NoiseFigure] as TableResultColumn).IsVisible = this._showNfig.Value;
                    (this._resultTable.Columns[Gain] as TableResultColumn).IsVisible = this._showGain.Value;
                    (this._resultTable.Columns[NoiseFactor] as TableResultColumn).IsVisible = this._showNFac.Value;
                    (this._resultTable.Columns[YFactor] as TableResultColumn).IsVisible = this._showYFac.Value;
                    (this._resultTable.Columns[TEffective] as TableResultColumn).IsVisible = this._showTeff.Value;
                    (this._resultTable.Columns[PHot] as TableResultColumn).IsVisible = this._showPHot.Value;
                    (this._resultTable.Columns[PCold] as TableResultColumn).IsVisible = this._showPCold.Value;
                },
            });
        }

        /// <summary>
        /// Row count comes from the snapshot: the frequency count in table view, 1 otherwise, and 0
        /// before the first update.
        /// </summary>
        private int GetRowCount()
        {
            return _resultSource.Count;
        }

        private string GetResult(int index, NFTraceDataType dataType, string unit)
        {
            string result;
            double[] resultArray = GetResultArray(dataType);
            index = GetRowIndex(index);
            // A missing or too-short array gives an empty cell; IsResultValid treats the same case
            // as invalid, so such a cell is styled red.
            if (resultArray == null || resultArray.Length <= index)
            {
                return string.Empty;
            }
            double data = resultArray[index];
            // Positive infinity and NaN both show as "==", negative infinity as "---", and other
            // values use four decimals plus the unit, e.g. 1.23456 with dB shows as "1.2346 dB".
            if (double.IsPositiveInfinity(data) || double.IsNaN(data))
            {
                result = "==";
            }
            else if (double.IsNegativeInfinity(data))
            {
                result = "---";
            }
            else
            {
                result = string.Format("{0:F4} " + unit, data);
            }
            return result;
        }

        /// <summary>
        /// Returning null leaves the column's normal style in place; only invalid values get the
        /// red brush.
        /// </summary>
        private SolidColorBrush GetStyle(int index, NFTraceDataType dataType, bool isCorrected)
        {
            bool isValid = IsResultValid(index, dataType, isCorrected);
            if (!isValid)
            {
                return InvalidResultStyle;
            }
            return null;
        }

        private double[] GetResultArray(NFTraceDataType dataType)
        {
            return _resultSource.GetResultArray(dataType);
        }

        /// <summary>
        /// Like GetResult, this remaps the index for the single-row view, but only
        /// positive infinity and NaN count as invalid; negative infinity is styled normally.
        /// </summary>
        private bool IsResultValid(int index, NFTraceDataType dataType, bool isCorrected)
        {
            double[] resultArray = GetResultArray(dataType);
            index = GetRowIndex(index);
            if (resultArray == null || resultArray.Length <= index)
            {
                return false;
            }
            double data = resultArray[index];
            return !double.IsPositiveInfinity(data) && !double.IsNaN(data);
        }

        /// <summary>
        /// Data counts as uncorrected only when calibration is applied with a calibration type
        /// other than CalScaleNF; with ApplyCal off it is always treated as corrected. The enum
        /// values are compared as integers.
        /// </summary>
        private bool IsCorrected()
        {
            bool retVal = true;
            if (this._applyCal.Value == OnOffValue.On &&
                 (int)this._calType.Value != (int)CalType.CalScaleNF)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The trace data types are read on every call, so headers follow trace assignments
        /// whenever labels are re-evaluated.
        /// </summary>
        private string GetTraceAnnot(NFTraceDataType traceData)
        {
            string annot;
            bool checkTrace1 = false;
            bool checkTrace2 = false;
            if (traceData == (NFTraceDataType)(base.Data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType)).Value)
            {
                checkTrace1 = true;
            }
            if (traceData == (NFTraceDataType)(base.Data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType)).Value)
            {
                checkTrace2 = true;
            }
            // A type shown on both traces gets the combined tag, e.g. "(TRC1&2)".
            if (checkTrace1 && checkTrace2)
            {
                annot = Trace12Annot;
            }
            else if (checkTrace1)
            {
                annot = Trace1Annot;
            }
            else if (checkTrace2)
            {
                annot = Trace2Annot;
            }
            else
            {
                annot = string.Empty;
            }
            // The line break is added even when no trace shows this type, so every result header
            // keeps the same two-line layout.
            return Environment.NewLine + annot;
        }

        /// <summary>
        /// Holds the last fetched frequency list and the seven result arrays, selected by data type
        /// for the column getters.
        /// </summary>
        private class TableResultSource
        {
            private double[] _nfigResultArray;
            private double[] _gainResultsArray;
            private double[] _nfacResultsArray;
            private double[] _yfacfResultsArray;
            private double[] _teffnfResultsArray;
            private double[] _photfResultsArray;
            private double[] _pcoldfResultsArray;
            private int _rowCount;
            private double[] _freqList;

            public int Count
            {
                get
                {
                    return _rowCount;
                }
            }

            public double[] FreqList
            {
                get
                {
                    return _freqList;
                }
            }

            /// <summary>
            /// All arrays start empty, so before the first update the row count is 0 and every
            /// lookup falls into the blank-cell branch.
            /// </summary>
            public TableResultSource()
            {
                this._freqList = new double[0];
                this._nfigResultArray = new double[0];
                this._gainResultsArray = new double[0];
                this._nfacResultsArray = new double[0];
                this._yfacfResultsArray = new double[0];
                this._teffnfResultsArray = new double[0];
                this._photfResultsArray = new double[0];
                this._pcoldfResultsArray = new double[0];
            }

            public void UpdateResultTableSource(double[] freqList, bool isTableView, bool isCorrected, INoiseFigureResults results)
            {
                this._freqList = freqList;
                // Only table view gets one row per frequency; the single-row view always reports
                // one row, whose point comes from GetRowIndex.
                this._rowCount = isTableView ? this._freqList.Length : 1;
                this._nfigResultArray = results.GetResultArrayByDataType(NFTraceDataType.NF, isCorrected);
                // Gain is always fetched with correction on, whatever the calibration state.
                this._gainResultsArray = results.GetResultArrayByDataType(NFTraceDataType.G, true);
                this._nfacResultsArray = results.GetResultArrayByDataType(NFTraceDataType.NFAC, isCorrected);
                this._yfacfResultsArray = results.GetResultArrayByDataType(NFTraceDataType.YFAC, isCorrected);
                this._teffnfResultsArray = results.GetResultArrayByDataType(NFTraceDataType.TNF, isCorrected);
                this._photfResultsArray = results.GetResultArrayByDataType(NFTraceDataType.PHOT, isCorrected);
                this._pcoldfResultsArray = results.GetResultArrayByDataType(NFTraceDataType.PCOLD, isCorrected);
            }

            public double[] GetResultArray(NFTraceDataType dataType)
            {
                double[] resultArray;
                switch (dataType)
                {
                    case NFTraceDataType.NFAC:
                        resultArray = this._nfacResultsArray;
                        break;
                    case NFTraceDataType.G:
                        resultArray = this._gainResultsArray;
                        break;
                    case NFTraceDataType.YFAC:
                        resultArray = this._yfacfResultsArray;
                        break;
                    case NFTraceDataType.TNF:
                        resultArray = this._teffnfResultsArray;
                        break;
                    case NFTraceDataType.PHOT:
                        resultArray = this._photfResultsArray;
                        break;
                    case NFTraceDataType.PCOLD:
                        resultArray = this._pcoldfResultsArray;
                        break;
                    // NF and any type not listed above both map to the noise figure array.
                    default:
                        resultArray = this._nfigResultArray;
                        break;
                }
                return resultArray;
            }
        }
    }
}
