/*
 * Supplies a twenty-row OFDM metrics table to the shared metrics result view through per-row
 * overrides. Each override takes a row index and returns that row's name, average and maximum
 * readings, limit, pass/fail marker or visibility. Rows 0 to 7 come in pairs: an even row holds a
 * named dB reading and the unnamed row after it holds the percent form. Two standard parameters
 * fetched during initialization decide whether rows 17 and 18 are visible. A dependency on those
 * parameters refreshes the table metadata whenever either one changes.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(MetricsResultView))]
    internal class OfdmMetricsResultViewModel : MetricsResultViewModel
    {
        /// <summary>
        /// Radio standard parameter, read only to decide whether row 17 is visible.
        /// </summary>
        private IEnumParameter _radioStd;
        /// <summary>
        /// Standard mode parameter, compared with MESH to decide whether row 18 is visible.
        /// </summary>
        private IEnumParameter _stdMode;

        public OfdmMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext,
                                          ResultType resultType)
            : base(viewData, parent, locator, serviceContext, resultType)
        {
            // Only an instance of exactly this type initializes here, so a derived type has to do
            // its own setup; until Initialize runs, the two parameter fields stay null.
            if (GetType() == typeof(OfdmMetricsResultViewModel))
            {
                Initialize(resultType);
            }
        }

        private void Initialize(ResultType resultType)
        {
            base.Initialize(resultType);

            // The title text is read once and captured by both lambdas, so the window title and
            // the name use the same string.
            string title = SoftpanelResources.OfdmEvmMetrics;
            WindowTitle.LabelFunc = () => { return GetWindowTitle(title); };
            Name.GetFunction = () => { return title; };

            // Both parameters are looked up by name in Data, and the visibility methods below read
            // them on every call, so this lookup must happen before any visibility query.
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _stdMode = Data.SafeGet<IEnumParameter>("ofdm11acStdMode");

            // Because the dependency is tied to both parameters, changing either the radio
            // standard or the standard mode refreshes the table metadata. That keeps rows 17 and
            // 18 in step with the current settings.
            AddValue(new DependencyValue(Data, "RowVisibilityDependency", _radioStd, _stdMode)
                {
                    ChangedAction = () => EvmResultTable.RefreshMetadata()
                });
        }

        /// <summary>
        /// Every switch below covers indices 0 to 19, so changing this count means adding cases to
        /// each of them.
        /// </summary>
        protected override int GetEvmResultCount()
        {
            return 20;
        }

        /// <summary>
        /// The odd rows from 1 to 7 have no label because they show the percent form of the EVM
        /// named on the row above. An index outside 0 to 19 asserts in debug builds and yields an
        /// empty name.
        /// </summary>
        protected override string GetResultName(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.RMSEVM;
                case 2:
                    return SoftpanelResources.PeakEVM;
                case 4:
                    return SoftpanelResources.PilotEVM;
                case 6:
                    return SoftpanelResources.DataEVM;
                case 1:
                case 3:
                case 5:
                case 7:
                    return string.Empty;
                case 8:
                    return SoftpanelResources.FrequencyError;
                case 9:
                    return SoftpanelResources.SymbolClockError;
                case 10:
                    return SoftpanelResources.IQOriginOffset;
                case 11:
                    return SoftpanelResources.QuadratureSkew;
                case 12:
                    return SoftpanelResources.IQGainImbalance;
                case 13:
                    return SoftpanelResources.IqTimeSkew;
                case 14:
                    return SoftpanelResources.PeakBurstPower;
                case 15:
                    return SoftpanelResources.AvgBurstPower;
                case 16:
                    return SoftpanelResources.PeakToAvgPwrRatio;
                case 17:
                    return SoftpanelResources.CommonPilotError;
                case 18:
                    return SoftpanelResources.PeakRmsUnusedToneError;
                case 19:
                    return SoftpanelResources.TimeOffset;

                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of evm name for detailed result.");
                    return "";
            }
        }

        /// <summary>
        /// Averages follow the same row layout: even rows 0 to 6 pass dB units, and odd rows 1 to 7
        /// pass the percent variant of the same measurement.
        /// </summary>
        protected override string GetAvgResult(int i)
        {
            switch (i)
            {
                case 0:
                    return GetDoubleResult(NameStrings.RmsEvmAvg, "dB");

                case 2:
                    return GetDoubleResult(NameStrings.PeakEvmAvg, "dB");

                case 4:
                    return GetDoubleResult(NameStrings.PilotEvmAvg, "dB");

                case 6:
                    return GetDoubleResult(NameStrings.DataEvmAvg, "dB");

                case 1:
                    return GetDoubleResult(NameStrings.RmsEvmAvgByPercent, "%");

                case 3:
                    return GetDoubleResult(NameStrings.PeakEvmAvgByPercent, "%");

                case 5:
                    return GetDoubleResult(NameStrings.PilotEvmAvgByPercent, "%");

                case 7:
                    return GetDoubleResult(NameStrings.DataEvmAvgByPercent, "%");

                // Rows 8 and 13 pass an empty unit string.
                case 8:
                    return GetDoubleResult(NameStrings.FreqErrorAvgPpm, "");

                case 9:
                    return GetDoubleResult(NameStrings.ClockErrorAvg, "ppm");

                case 10:
                    return GetDoubleResult(NameStrings.IQOffsetAvg, "dB");

                case 11:
                    return GetDoubleResult(NameStrings.QuadrErrorAvg, "°");

                case 12:
                    return GetDoubleResult(NameStrings.GainImbalanceAvg, "dB");

                case 13:
                    return GetDoubleResult(NameStrings.IqTimingSkewAvg, "");
                case 14:
                    return GetDoubleResult(NameStrings.PeakBurstPowerAvg, "dBm");
                case 15:
                    return GetDoubleResult(NameStrings.AvgBurstPowerAvg, "dBm");
                case 16:
                    return GetDoubleResult(NameStrings.PeakToAvgRatioAvg, "dB");
                case 17:
                    // Rows 17 and 18 name their results with literal strings rather than
                    // NameStrings constants, and the maximum column does the same.
                    return GetDoubleResult("CommonPilotErrorAvg", "%rms");
                case 18:
                    return GetDoubleResult("MaxInBandEmissionAvg", "dB");

                case 19:
                    // NameStrings.TimeOffset is used in both the average and the maximum column,
                    // so both cells read the same result.
                    return GetDoubleResult(NameStrings.TimeOffset, "us");
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of avg evm for detailed result.");
                    return "";
            }
        }

        protected override string GetMaxResult(int i)
        {
            switch (i)
            {
                case 0:
                    return GetDoubleResult(NameStrings.RmsEvmMax, "dB");

                case 2:
                    // In the detailed table the symbol index is appended to this cell. For
                    // example, if the readings came back as "-30 dB" and "12", the cell would read
                    // "-30 dB at sym 12". The simple table shows the reading alone.
                    string output = GetDoubleResult(NameStrings.PeakEvmMax, "dB");
                    if (_resultType == ResultType.Detailed)
                    {
                        return output + " at sym " + GetDoubleResult(NameStrings.MaxPeakEvmIndex, "");
                    }
                    else
                    {
                        return output;
                    }
                case 4:
                    return GetDoubleResult(NameStrings.PilotEvmMax, "dB");
                case 6:
                    return GetDoubleResult(NameStrings.DataEvmMax, "dB");

                case 1:
                    return GetDoubleResult(NameStrings.RmsEvmMaxByPercent, "%");

                case 3:
                    return GetDoubleResult(NameStrings.PeakEvmMaxByPercent, "%");

                case 5:
                    return GetDoubleResult(NameStrings.PilotEvmMaxByPercent, "%");

                case 7:
                    return GetDoubleResult(NameStrings.DataEvmMaxByPercent, "%");
                case 8:
                    return GetDoubleResult(NameStrings.FreqErrorMaxPpm, "");
                case 9:
                    return GetDoubleResult(NameStrings.ClockErrorMax, "ppm");

                case 10:
                    return GetDoubleResult(NameStrings.IQOffsetMax, "dB");

                case 11:
                    return GetDoubleResult(NameStrings.QuadrErrorMax, "°");

                case 12:
                    return GetDoubleResult(NameStrings.GainImbalanceMax, "dB");

                case 13:
                    return GetDoubleResult(NameStrings.IqTimingSkewMax, "");
                case 14:
                    return GetDoubleResult(NameStrings.PeakBurstPowerMax, "dBm");
                case 15:
                    return GetDoubleResult(NameStrings.AvgBurstPowerMax, "dBm");
                case 16:
                    return GetDoubleResult(NameStrings.PeakToAvgRatioMax, "dB");
                case 17:
                    return GetDoubleResult("CommonPilotErrorMax", "%rms");
                case 18:
                    {
                        string result = GetDoubleResult("MaxInBandEmissionMax", "dB");
                        // The detailed form chains the symbol index and then the ru index. For
                        // example, readings "R", "4" and "2" give "R at sym 4 ru 2".
                        if (_resultType == ResultType.Detailed)
                        {
                            return result + " at sym " +
                            GetDoubleResult("MaxInBandEmissionSymbolIdx", "") + " ru " +
                            GetDoubleResult("MaxInBandEmissionRuIdx", "");
                        }
                        else
                        {
                            return result;
                        }
                    }
                case 19:
                    return GetDoubleResult(NameStrings.TimeOffset, "us");
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Max evm for detailed result.");
                    return "";
            }
        }

        /// <summary>
        /// Only rows 0, 8, 9 and 10 have limits, each passed with an empty unit string. Every other
        /// valid row shows an empty limit cell.
        /// </summary>
        protected override string GetLimit(int i)
        {
            switch (i)
            {
                case 0:
                    return GetDoubleResult(NameStrings.LimitOFDMRmsEvm, "");

                case 8:
                    return GetDoubleResult(NameStrings.LimitFreqError, "");

                case 9:
                    return GetDoubleResult(NameStrings.LimitClockError, "");

                case 10:
                    return GetDoubleResult(NameStrings.LimitIQOffset, "");
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                    return string.Empty;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of limit for detailed result.");
                    return "";
            }
        }

        /// <summary>
        /// Average pass/fail markers exist only for rows 0 and 10. Any other index, including one
        /// outside 0 to 19, falls through to default and returns empty without a debug assertion.
        /// </summary>
        protected override string GetAvgPassFail(int i)
        {
            switch (i)
            {
                case 0:
                    return GetFailIndicator(NameStrings.RmsEvmFailStatus);
                case 10:
                    return GetFailIndicator(NameStrings.IQOffsetFailStatus);

                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maximum pass/fail markers appear only on rows 8 and 9. Rows 1 and 11 are not listed, but
        /// they reach default and also return empty.
        /// </summary>
        protected override string GetMaxPassFail(int i)
        {
            switch (i)
            {

                case 8:
                    return GetFailIndicator(NameStrings.FreqErrorFailStatus);
                case 9:
                    return GetFailIndicator(NameStrings.ClockErrorFailStatus);
                case 0:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 10:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                default:
                    return string.Empty;
            }
        }

        protected override string GetModulationFormat()
        {
            return GetFormattedValue(NameStrings.OFDMActuralModeFormat);
        }

        /// <summary>
        /// Any result type other than Simple uses the detailed visibility rules.
        /// </summary>
        protected override bool GetRowVisibility(int i)
        {
            switch (_resultType)
            {
                case ResultType.Simple:
                    return GetSimpleRowVisibility(i);
                case ResultType.Detailed:
                default:
                    return GetDetailedRowVisibility(i);
            }
        }
        /// <summary>
        /// The simple view hides the percent rows 1, 3, 5 and 7 and also rows 13 and 16. For
        /// example, row 5 gives false while row 4 gives true.
        /// </summary>
        private bool GetSimpleRowVisibility(int i)
        {
            // Rows 17 and 18 are checked first because their visibility depends on the current
            // parameter values rather than on a fixed list.
            if (i == 17)
            {
                return Utilities.Is11ac(_radioStd) || Utilities.Is11ax(_radioStd);
            }
            else if (i == 18)
            {
                // The mode parameter's Value is cast to StdModeEnum, and row 18 shows only when
                // that value equals MESH.
                return (StdModeEnum)((IDataObject)_stdMode).Value == StdModeEnum.MESH;
            }
            switch (i)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 13:
                case 16:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The detailed view shows every row, except that rows 17 and 18 follow the same
        /// parameter-dependent rules as in the simple view.
        /// </summary>
        private bool GetDetailedRowVisibility(int i)
        {
            if (i == 17)
            {
                return Utilities.Is11ac(_radioStd) || Utilities.Is11ax(_radioStd);
            }
            else if (i == 18)
            {
                return (StdModeEnum)((IDataObject)_stdMode).Value == StdModeEnum.MESH;
            }
            return true;
        }

    }
}
