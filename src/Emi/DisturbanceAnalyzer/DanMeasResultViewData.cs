/*
 * Builds the result tables of the disturbance analyzer: eight two-column tables, each with a
 * row-label column and a result-text column. Each table is registered in Values under a public
 * key, and five of them are preceded by a caption label. The constructor caches the measurement
 * and four parameters, then configures every table. Cells are produced on request: each column's
 * GetFunction maps a row index to text. For the first five tables this goes through
 * GetColumnHeader and GetColumnResult, selected by table number. The frequency, duration and
 * overload tables use inline lambdas instead. Result text is read from the measurement's click
 * analysis at the moment a cell is asked for.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Keysight.XFramework;

#pragma warning disable 1591      // Missing XML comment for publicly visible type or member

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    public class DanMeasResultViewData : ViewData
    {
        private DanMeasurement _meas;
        /// <summary>
        /// These public keys are also used by the result view model to fetch the same tables from
        /// its Values.
        /// </summary>
        public const string ClicksTable = "ClicksTable";
        public const string ContDistTable = "ContDistTable";
        public const string LimitTable = "LimitTable";
        public const string ExceptionRuleUsedTable = "ExceptionRuleUsedTable";
        public const string MiscTable = "MiscTable";
        public const string FreqTable = "FreqTable";
        public const string DurationTable = "DurationTable";
        public const string OverloadTable = "OverloadTable";

        // Shorter Colulmn names
        private const string _rowHeader = "RowHeader";
        /// <summary>
        /// Every table has exactly these two columns: the row label first, then the result.
        /// </summary>
        private const string _resultColumn = "ResultColumn";

        /// <summary>
        /// This unit text is appended to both rows of the limit table.
        /// </summary>
        private const string _yUnit = "dBuV";
        /// <summary>
        /// The table numbers select the outer case in GetColumnHeader and GetColumnResult. Only the
        /// first five tables use them; the frequency, duration and overload tables have no number.
        /// </summary>
        private const int _clicksTableNum = 0;
        private const int _contDistTableNum = 1;
        private const int _limitTableNum = 2;
        private const int _exceptionRuleUsedTableNum = 3;
        private const int _miscTableNum = 4;

        private IEnumParameter<ClickRateLqType> _clickRateLqType;
        private IDoubleParameter _clickRateLq;
        private IAmplitudeParameter _limit;
        private IFrequencyParameter _freq;

        /// <summary>
        /// Each property looks the table up in Values and casts it on every access. It is usable
        /// only after its Configure method has added the table.
        /// </summary>
        private LocalDataTable _clicksTable { get { return (LocalDataTable)this.Values[ClicksTable]; } }
        private LocalDataTable _contDistTable { get { return (LocalDataTable)this.Values[ContDistTable]; } }
        private LocalDataTable _limitTable { get { return (LocalDataTable)this.Values[LimitTable]; } }
        private LocalDataTable _exceptionRuleUsedTable { get { return (LocalDataTable)this.Values[ExceptionRuleUsedTable]; } }
        private LocalDataTable _miscTable { get { return (LocalDataTable)this.Values[MiscTable]; } }
        private LocalDataTable _freqTable { get { return (LocalDataTable)this.Values[FreqTable]; } }
        private LocalDataTable _durationTable { get { return (LocalDataTable)this.Values[DurationTable]; } }
        private LocalDataTable _overloadTable { get { return (LocalDataTable)this.Values[OverloadTable]; } }

        public DanMeasResultViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // The cast requires the measurement to be a DanMeasurement; any other type throws
            // InvalidCastException here.
            _meas = (DanMeasurement)Measurement;
            // The parameters are fetched once, but the cell lambdas read their current values each
            // time a cell is asked for.
            _clickRateLqType = Data.SafeGet<IEnumParameter<ClickRateLqType> >(NameStrings.ClickRateLqType);
            _clickRateLq = Data.SafeGet<IDoubleParameter>(NameStrings.ClickRateLq);
            _limit = Data.SafeGet<IAmplitudeParameter>(NameStrings.Limit);
            _freq = Data.SafeGet<IFrequencyParameter>(NameStrings.Frequency);
            // Each Configure method adds its table before reading it back through the matching
            // property, so the AddValue call must stay ahead of the AddColumn calls.
            ConfigureClicksTable();
            ConfigureContDistTable();
            ConfigureLimitTable();
            ConfigureExceptionRuleUsedTable();
            ConfigureMiscTable();
            ConfigureFreqTable();
            ConfigureDurationTable();
            ConfigureOverloadTable();
        }


        private void ConfigureClicksTable()
        {
            LocalLabelEx clickLb = new LocalLabelEx("Clicks");
            {
                clickLb.LabelFunc = SoftpanelResources.Methods.Clicks;
            };
            AddValue(clickLb);
            // The fixed count of 7 matches rows 0 to 6 in both switch methods.
            AddValue(new LocalDataTable(ClicksTable) { RowCountFunction = () => { return 7; } });
            // Row i of the label column becomes GetColumnHeader(i, 0); the result column below
            // calls GetColumnResult with the same arguments.
            _clicksTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => GetColumnHeader(i, _clicksTableNum) });
            _clicksTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i)=> GetColumnResult(i, _clicksTableNum) });
        }

        private void ConfigureContDistTable()
        {
            LocalLabelEx contDistLb = new LocalLabelEx("ContinuousDisturbances");
            {
                contDistLb.LabelFunc = SoftpanelResources.Methods.ContinuousDisturbances;
            };
            AddValue(contDistLb);
            // The two rows are the counted disturbances and their total time.
            AddValue(new LocalDataTable(ContDistTable) { RowCountFunction = () => { return 2; } });
            _contDistTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => GetColumnHeader(i, _contDistTableNum) });
            _contDistTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i) => GetColumnResult(i, _contDistTableNum) });
        }

        private void ConfigureLimitTable()
        {
            LocalLabelEx limitLb = new LocalLabelEx("Limit");
            {
                limitLb.LabelFunc = SoftpanelResources.Methods.Limit;
            };
            AddValue(limitLb);
            // The two rows are L, the limit, and Lq, the analysis value.
            AddValue(new LocalDataTable(LimitTable) { RowCountFunction = () => { return 2; } });
            _limitTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => GetColumnHeader(i, _limitTableNum) });
            _limitTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i) => GetColumnResult(i, _limitTableNum) });

        }

        private void ConfigureExceptionRuleUsedTable()
        {
            LocalLabelEx exceptionRuleUsedLb = new LocalLabelEx("ExceptionRuleUsed");
            {
                exceptionRuleUsedLb.LabelFunc = SoftpanelResources.Methods.ExceptionRuleUsed;
            };
            AddValue(exceptionRuleUsedLb);
            // The two rows give the status of the 600 ms combination rule and of the separation
            // rule.
            AddValue(new LocalDataTable(ExceptionRuleUsedTable) { RowCountFunction = () => { return 2; } });
            _exceptionRuleUsedTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => GetColumnHeader(i, _exceptionRuleUsedTableNum) });
            _exceptionRuleUsedTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i) => GetColumnResult(i, _exceptionRuleUsedTableNum) });
        }

        private void ConfigureMiscTable()
        {
            // This table has no caption label. Its two rows show the same duration and overload
            // texts as the separate duration and overload tables.
            AddValue(new LocalDataTable(MiscTable) { RowCountFunction = () => { return 2; } });
            _miscTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => GetColumnHeader(i, _miscTableNum) });
            _miscTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i) => GetColumnResult(i, _miscTableNum) });

        }

        private void ConfigureFreqTable()
        {
            AddValue(new LocalDataTable(FreqTable) { RowCountFunction = () => { return 1; } });
            // The table has a single row, so the label ignores the index.
            _freqTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => { return SoftpanelResources.Frequency; } });
            _freqTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i) => 
            {
                // The parameter's own formatted text is used, so units and precision come from the
                // parameter.
                return _freq.FormattedValue;
            } });
        }

        private void ConfigureDurationTable()
        {
            AddValue(new LocalDataTable(DurationTable) { RowCountFunction = () => { return 1; } });
            _durationTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => { return SoftpanelResources.Duration; } });
            _durationTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i) =>
            {
                // The duration text is read from the click analysis on every request.
                return _meas.DanClickAnalysis.GetDurationTime();
            } });
        }

        private void ConfigureOverloadTable()
        {
            LocalLabelEx overloadLb = new LocalLabelEx("Overload");
            {
                overloadLb.LabelFunc = SoftpanelResources.Methods.Overload;
            };
            AddValue(overloadLb);
            AddValue(new LocalDataTable(OverloadTable) { RowCountFunction = () => { return 1; } });
            // The label ignores the row index; the result is the click analysis's overload status
            // text.
            _overloadTable.AddColumn(new TableResultColumn(_rowHeader) { GetFunction = (i) => { return SoftpanelResources.Occured; } });
            _overloadTable.AddColumn(new TableResultColumn(_resultColumn) { GetFunction = (i) =>
            {
                return _meas.DanClickAnalysis.GetOverloadStatus();
            } });
        }

        /// <summary>
        /// The outer switch picks the table and the inner switch picks the row. Any pair that no
        /// case matches ends in a break and returns an empty string; for example, table 1 with row
        /// 2 gives empty.
        /// </summary>
        private string GetColumnHeader(int rowNumber, int tableNumber)
        {
            switch (tableNumber)
            {
                case _clicksTableNum: // Clicks Table
                    switch (rowNumber)
                    {
                        case 0:
                            // Row 0's label depends on the limit type: NationalStandard shows the
                            // click-rate label, and any other type shows the user-defined label.
                            if (_clickRateLqType.Value != ClickRateLqType.NationalStandard)
                            {
                                return SoftpanelResources.ClickRateUserDefined;
                            }
                            else
                            {
                                return SoftpanelResources.ClickRate;
                            }
                        case 1:
                            return SoftpanelResources.LessThan10ms;
                        case 2:
                            return SoftpanelResources.LessThanOrEqual10ms;
                        case 3:
                            return SoftpanelResources.GreaterThan10msto20ms;
                        case 4:
                            return SoftpanelResources.GreaterThan20ms;
                        case 5:
                            return SoftpanelResources.GreaterThanLq;
                        case 6:
                            return SoftpanelResources.GreaterThanLqPercent;
                        default:
                            break;
                    }
                    break;
                case _contDistTableNum: // Continuous Disturbances Table
                    switch (rowNumber)
                    {
                        case 0:
                            return SoftpanelResources.Counted;
                        case 1:
                            return SoftpanelResources.TotalTime;
                        default:
                            break;
                    }
                    break;
                case _limitTableNum: // Limit Table
                    switch (rowNumber)
                    {
                        case 0:
                            // The L and Lq labels are literal text, not resources.
                            return "L";
                        case 1:
                            return "Lq";
                        default:
                            break;
                    }
                    break;
                case _exceptionRuleUsedTableNum: // Exception rule used Table
                    switch (rowNumber)
                    {
                        case 0:
                            return SoftpanelResources.Combination600ms;
                        case 1:
                            return SoftpanelResources.SeparationOfClickLt200ms;
                        default:
                            break;
                    }
                    break;
                case _miscTableNum:// Misc Table
                    switch (rowNumber)
                    {
                        case 0:
                            return SoftpanelResources.Duration;
                        case 1:
                            return SoftpanelResources.OverloadOccured;
                        default:
                            break;
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// The case layout must stay aligned with GetColumnHeader and with each table's row count,
        /// so that each label sits beside its value. Unmatched pairs return an empty string.
        /// </summary>
        private string GetColumnResult(int rowNumber, int tableNumber)
        {
            switch (tableNumber)
            {
                case _clicksTableNum: // Clicks Table
                    switch (rowNumber)
                    {
                        case 0:
                            // For any type other than NationalStandard, the user-entered value is
                            // shown. Otherwise the click rate computed by the analysis is shown.
                            // Both use F2 formatting, so 3.14159 becomes "3.14".
                            if (_clickRateLqType.Value != ClickRateLqType.NationalStandard)
                            {
                                return _clickRateLq.Value.ToString("F2");
                            }
                            else
                            { 
                                return _meas.DanClickAnalysis.GetAnalysisClickRate().ToString("F2");
                            }
                        case 1:
                            return _meas.DanClickAnalysis.ClickLessThanTenMiliSecond.ToString();
                        case 2:
                            return _meas.DanClickAnalysis.ClickLessThanOrEqualToTenMiliSecond.ToString();
                        case 3:
                            return _meas.DanClickAnalysis.ClickMoreThanTenToTwentyMiliSecond.ToString();
                        case 4:
                            return _meas.DanClickAnalysis.ClickMoveThanTwentyMiliSecond.ToString();
                        case 5:
                            return _meas.DanClickAnalysis.AnalysisLqClickCounted.ToString();
                        case 6:
                            // The percentage uses the default ToString, with no fixed number of
                            // decimals.
                            return _meas.DanClickAnalysis.GetAnalysisClickOverLqPercentage().ToString();
                        default:
                            break;
                    }
                    break;
                case _contDistTableNum: // Continuous Disturbances Table
                    switch (rowNumber)
                    {
                        case 0:
                            return _meas.DanClickAnalysis.AnalysisContDistCounted.ToString();
                        case 1:
                            // The total time uses four decimals and an " s" suffix, so 1.5 becomes
                            // "1.5000 s".
                            return _meas.DanClickAnalysis.AnalysisDistTotalTime.ToString("F4") + " s";
                        default:
                            break;
                    }
                    break;
                case _limitTableNum: // Limit Table
                    switch (rowNumber)
                    {
                        case 0:
                            // The limit is read in Current_dBuVperMeter and rounded to a whole
                            // number, so 46.6 becomes "47 dBuV".
                            return _limit.GetValue(AntennaAmplitudeUnit.Current_dBuVperMeter).ToString("F0") + " " + _yUnit;
                        case 1:
                            // Lq is shown with one decimal, so 44.27 becomes "44.3 dBuV".
                            return _meas.DanClickAnalysis.GetAnalysisLq().ToString("F1") + " " + _yUnit;
                        default:
                            break;
                    }
                    break;
                case _exceptionRuleUsedTableNum: // Exception rule used Table
                    switch (rowNumber)
                    {
                        case 0:
                            // The rule-status methods already return display strings, which are
                            // passed through unchanged.
                            return _meas.DanClickAnalysis.GetSixHundredMiliSecondRuleUsedStatus();
                        case 1:
                            return _meas.DanClickAnalysis.GetFreezerRuleUsedStatus();
                        default:
                            break;
                    }
                    break;
                case _miscTableNum:// Misc Table
                    switch (rowNumber)
                    {
                        case 0:
                            // These are the same calls used by the duration and overload tables.
                            return _meas.DanClickAnalysis.GetDurationTime();
                        case 1:
                            return _meas.DanClickAnalysis.GetOverloadStatus();
                        default:
                            break;
                    }
                    break;
            }
            return string.Empty;
        }

    }
}
