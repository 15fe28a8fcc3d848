/*
 * Supplies the sixteen rows of a DSSS IQ error metrics table to the table machinery that
 * MetricsResultViewModel builds. The base class creates the tables and calls the overrides here
 * with a row index. GetResultName, GetAvgResult, GetMaxResult, GetLimit and the two pass/fail
 * methods must therefore agree on what each index from 0 to 15 means. Values are read by parameter
 * key from the measurement data and formatted with their units. The simple view hides some rows
 * through GetRowVisibility, while the detailed view shows every row plus the limit column.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
    [View(typeof(MetricsResultView))]
    internal class DsssMetricsResultViewModel : MetricsResultViewModel
    {
        /// <summary>
        /// The base constructor's exact-type check is false for this class, so initialization runs
        /// here instead. Because this check is also exact-type, a subclass of this class would have
        /// to call Initialize itself.
        /// </summary>
        public DsssMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, ResultType resultType)
            : base(viewData, parent, locator, serviceContext, resultType)
        {
            if (GetType() == typeof(DsssMetricsResultViewModel))
                Initialize(resultType);
        }

        /// <summary>
        /// Hides the base Initialize(ResultType) rather than overriding it, which is why the CS0108
        /// warning is disabled. It lets the base set the result type, tables and dependency first,
        /// then sets the window title and name.
        /// </summary>
        private void Initialize(ResultType resultType)
        {
            base.Initialize(resultType);

            // The resource string is read once and captured by both lambdas, so the window title
            // and the name show the same text.
            var title = SoftpanelResources.IqErrorMetrics;
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(title);
            this.Name.GetFunction = () => title;
        }

        #region Method ovrride
        /// <summary>
        /// Becomes the row count of the base EVM table, so it must equal the number of indices (0
        /// to 15) that the per-row methods below handle.
        /// </summary>
        protected override int GetEvmResultCount()
        {
            return 16;
        }

        /// <summary>
        /// Maps a row index to its label. The average, max, limit and pass/fail methods use the
        /// same index order, so moving a row in one switch means moving it in all of them.
        /// </summary>
        protected override string GetResultName(int i)
        {
            switch (i)
            {
                case 0: return SoftpanelResources.RMSEVM;
                case 1: return SoftpanelResources.PeakEVM;
                case 2: return SoftpanelResources.KChipsEvm;
                case 3: return SoftpanelResources.RMSMagError;
                case 4: return SoftpanelResources.PeakMagError1;
                case 5: return SoftpanelResources.RMSPhaseError;
                case 6: return SoftpanelResources.PeakPhaseError;
                case 7: return SoftpanelResources.FrequencyError;
                case 8: return SoftpanelResources.ChipClockError;
                case 9: return SoftpanelResources.IQOriginOffset;
                case 10: return SoftpanelResources.QuadratureSkew;
                case 11: return SoftpanelResources.IQGainImbalance;
                case 12: return SoftpanelResources.CarrierSuppression;
                case 13: return SoftpanelResources.PeakBurstPower;
                case 14: return SoftpanelResources.AvgBurstPower;
                case 15: return SoftpanelResources.PeakToAvgPwrRatio;
                // An index outside 0 to 15 raises the debug assertion and yields an empty cell.
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of evm name for detailed result.", false);
                    return "";
            }
        }

        /// <summary>
        /// Average column: each row reads a numeric parameter and appends its unit through
        /// GetDoubleResult. For example, a row 0 value formatted as 1.52 becomes "1.52 %".
        /// </summary>
        protected override string GetAvgResult(int i)
        {
            switch (i)
            {
                case 0: return this.GetDoubleResult(NameStrings.RmsEvmAvg, "%");
                case 1: return this.GetDoubleResult(NameStrings.PeakEvmAvg, "%");
                case 2: return this.GetDoubleResult(NameStrings.ChipPeakEvmAvg, "%");
                case 3: return this.GetDoubleResult(NameStrings.RmsMagErrorAvg, "%");
                case 4: return this.GetDoubleResult(NameStrings.PeakMagErrorAvg, "%");
                case 5: return this.GetDoubleResult(NameStrings.RmsPhaseErrorAvg, "°");
                case 6: return this.GetDoubleResult(NameStrings.PeakPhaseErrorAvg, "°");
                // No unit is passed here, so the cell is the formatted value followed by one
                // trailing space.
                case 7: return this.GetDoubleResult(NameStrings.FreqErrorAvgPpm);
                case 8: return this.GetDoubleResult(NameStrings.ClockErrorAvg, "ppm");
                case 9: return this.GetDoubleResult(NameStrings.IQOffsetAvg, "dB");
                case 10: return this.GetDoubleResult(NameStrings.QuadrErrorAvg, "°");
                case 11: return this.GetDoubleResult(NameStrings.GainImbalanceAvg, "dB");
                case 12: return this.GetDoubleResult(NameStrings.CarrSupprAvg, "dB");
                case 13: return this.GetDoubleResult(NameStrings.PeakBurstPowerAvg, "dBm");
                case 14: return this.GetDoubleResult(NameStrings.AvgBurstPowerAvg, "dBm");
                case 15: return this.GetDoubleResult(NameStrings.PeakToAvgRatioAvg, "dB");
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of avg evm for detailed result.", false);
                    return "";
            }
        }

        protected override string GetMaxResult(int i)
        {
            switch (i)
            {
                case 0: return this.GetDoubleResult(NameStrings.RmsEvmMax, "%");
                case 1: return this.GetDoubleResult(NameStrings.PeakEvmMax, "%");
                case 2: return this.GetDoubleResult(NameStrings.ChipPeakEvmMax, "%");
                case 3: return this.GetDoubleResult(NameStrings.RmsMagErrorMax, "%");
                case 4: return this.GetDoubleResult(NameStrings.PeakMagErrorMax, "%");
                case 5: return this.GetDoubleResult(NameStrings.RmsPhaseErrorMax, "°");
                case 6: return this.GetDoubleResult(NameStrings.PeakPhaseErrorMax, "°");
                case 7: return this.GetDoubleResult(NameStrings.FreqErrorMaxPpm);
                case 8: return this.GetDoubleResult(NameStrings.ClockErrorMax, "ppm");
                case 9: return this.GetDoubleResult(NameStrings.IQOffsetMax, "dB");
                case 10: return this.GetDoubleResult(NameStrings.QuadrErrorMax, "°");
                case 11: return this.GetDoubleResult(NameStrings.GainImbalanceMax, "dB");
                // Carrier suppression reports its minimum in the Max column and marks it with an
                // appended suffix, e.g. "35.20 dB (Min)".
                case 12: return this.GetDoubleResult(NameStrings.CarrSupprMin, "dB") + " (Min)";
                case 13: return this.GetDoubleResult(NameStrings.PeakBurstPowerMax, "dBm");
                case 14: return this.GetDoubleResult(NameStrings.AvgBurstPowerMax, "dBm");
                case 15: return this.GetDoubleResult(NameStrings.PeakToAvgRatioMax, "dB");
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Max evm for detailed result.", false);
                    return "";
            }
        }

        /// <summary>
        /// Only rows 0, 2, 7, 8 and 12 carry limits, and these are exactly the rows with fail
        /// indicators in GetAvgPassFail or GetMaxPassFail. The base shows this column only in the
        /// detailed view.
        /// </summary>
        protected override string GetLimit(int i)
        {
            switch (i)
            {
                case 0: return this.GetDoubleResult(NameStrings.LimitRmsEvm);
                case 2: return this.GetDoubleResult(NameStrings.LimitChipsEvm);
                case 7: return this.GetDoubleResult(NameStrings.LimitFreqError);
                case 8: return this.GetDoubleResult(NameStrings.LimitClockError);
                case 12: return this.GetDoubleResult(NameStrings.LimitRfCarrSuppress);
                // Rows without a limit are listed explicitly and return empty, so the debug
                // assertion fires only for indices outside the table.
                case 1:
                case 3:
                case 4:
                case 5:
                case 6:
                case 9:
                case 10:
                case 11:
                case 13:
                case 14:
                case 15:
                    return string.Empty;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of limit for detailed result.", false);
                    return "";
            }
        }

        /// <summary>
        /// Rows 0, 2 and 12 show "F" next to the average when their fail-status parameter is true.
        /// Every other index, including out-of-range ones, gives an empty cell without an
        /// assertion.
        /// </summary>
        protected override string GetAvgPassFail(int i)
        {
            switch (i)
            {
                case 0: return this.GetFailIndicator(NameStrings.RmsEvmFailStatus);
                case 2: return this.GetFailIndicator(NameStrings.ChipsEvmFailStatus);
                case 12: return this.GetFailIndicator(NameStrings.RfCarrSuppFailStatus);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Frequency error and chip clock error (rows 7 and 8) flag failure beside the Max column
        /// instead of the average.
        /// </summary>
        protected override string GetMaxPassFail(int i)
        {
            switch (i)
            {
                case 7: return this.GetFailIndicator(NameStrings.FreqErrorFailStatus);
                case 8: return this.GetFailIndicator(NameStrings.ClockErrorFailStatus);
                default: return string.Empty;
            }
        }
        #endregion

        #region Overridde
        /// <summary>
        /// Fills the single cell of the modulation format table with a parameter's formatted value.
        /// </summary>
        protected override string GetModulationFormat()
        {
            return this.GetFormattedValue(NameStrings.DSSSActuralModeFormat);
        }

        /// <summary>
        /// In the simple view, rows 4, 6, 8, 10, 11, 12 and 15 are hidden, which leaves 9 of the 16
        /// rows visible.
        /// </summary>
        protected override bool GetRowVisibility(int i)
        {
            if (_resultType == ResultType.Detailed)
                return true;

            switch (i)
            {
                case 4:
                case 6:
                case 8:
                case 10:
                case 11:
                case 12:
                case 15:
                    return false;
                default:
                    break;
            }
            return true;
        }
        #endregion
    }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
}
