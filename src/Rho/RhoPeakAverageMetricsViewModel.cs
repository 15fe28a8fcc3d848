/*
 * Builds the peak/average metrics table for the Rho measurement, in which every metric gets an
 * "Average" and a "Peak" value named by adding that suffix to the metric name, each reading its
 * own Data key. The constructor sets ResultName, calls Initialize, then registers the values, row
 * labels, fail indicators and window title in that order; the base constructor leaves Initialize
 * to this class. Metrics that apply only to one radio device or mode (CPICH power, 64QAM RCDE,
 * peak RCDE, peak CDE during a PRACH preamble) return "---" otherwise. The peak columns for peak
 * CDE, peak active CDE and peak RCDE append the code channel at which the peak was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    [View(typeof(RhoPeakAverageMetricsView))]
    sealed class RhoPeakAverageMetricsViewModel : RhoMetricsViewModelBase
    {
        public RhoPeakAverageMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // ResultName is set before Initialize is called here; the base constructor skips
            // Initialize for derived types, so this is the only call.
            ResultName = "PeakAverageMetrics";
            Initialize();
            // "Rho" registers "RhoAverage" reading "Rho Result Avg" and "RhoPeak" reading "Rho
            // Result Max", both with five decimals and no unit suffix.
            AddResultValuesForDouble("Rho", 5, "Rho Result Avg", "Rho Result Max");
            AddResultValuesForDouble("RmsEvm", 2, "RMS EVM Avg", "RMS EVM Max", "%");
            AddResultValuesForDouble("PeakEvm", 2, "Peak EVM Avg", "Peak EVM PeakHold Max", "%");
            AddResultValuesForPkCde();
            AddResultValuesForActivePkCde();
            AddResultValuesForDouble("RmsMagError", 2, "Mag Error Avg", "Mag Error Max", "%");
            AddResultValuesForDouble("RmsPhaseError", 2, "Phase Error Avg", "Phase Error Max", "°");
            // Resolves to the three-argument overload in this class, which pairs the average and
            // peak keys around the base single-key method and its Hz converter.
            AddResultValueForFreq("FreqError", "Frequency Error Avg", "Frequency Error Max");
            AddResultValuesForDouble("IqOriginOffset", 2, "I/Q Offset", "I/Q Offset Max", "dB");
            AddResultValuesForIQImbalance("IqGainImbalance", 2, "IQ Gain Imbalance Avg", "IQ Gain Imbalance Max", "dB");
            AddResultValuesForIQImbalance("IqQuadError", 2, "IQ Quad Error Avg", "IQ Quad Error Max", "°");
            // GetOffsetTimeUnit is passed as a delegate, so the unit is read again on each
            // evaluation and follows the Time Offset Unit setting.
            AddResultValuesForTimeOffset("TimeOffset", 3, "Time Offset Result", "Time Offset Result Max", GetOffsetTimeUnit);
            AddResultValuesForCpichPower("CpichPower", 2, "CPICH Power over a Slot", "CPICH Power over a Slot Max", "dB");
            AddResultValuesForDouble("TotalPower", 2, "Total Power over a Slot", "Total Power over a Slot Max", "dBm");
            AddResultValuesForQam64Rcde("Qam64Rcde", 2, "Avg 64QAM RCDE Avg", "Avg 64QAM RCDE Max", "dB");
            AddResultValuesForPkRcde();

            // Resource methods are passed as delegates, so the label text is fetched each time a
            // label is evaluated rather than once here.
            AddLabel("AverageLabel", SoftpanelResources.Methods.Average);
            AddLabel("PeakHoldLabel", SoftpanelResources.Methods.PeakHold);
            AddLabel("RhoLabel", SoftpanelResources.Methods.Rho);
            AddLabel("RmsEvmLabel", SoftpanelResources.Methods.RMSEVM);
            AddLabel("PeakEvmLabel", SoftpanelResources.Methods.PeakEVM);
            AddLabel("PkCdeLabel", SoftpanelResources.Methods.PkCde);
            AddLabel("PkActiveCdeLabel", SoftpanelResources.Methods.PkActiveCde);
            AddLabel("RmsMagErrorLabel", SoftpanelResources.Methods.RMSMagError);
            AddLabel("RmsPhaseErrorLabel", SoftpanelResources.Methods.RMSPhaseError);
            // The frequency error and time offset labels come from base helpers; the time offset
            // label switches with the BTS sync type.
            AddLabel("FreqErrorLabel", GetFreqErrorLabel);
            AddLabel("IqOriginOffsetLabel", SoftpanelResources.Methods.IQOriginOffset);
            AddLabel("IqGainImbalanceLabel", SoftpanelResources.Methods.IQGainImbalance);
            AddLabel("IqQuadErrorLabel", SoftpanelResources.Methods.IQQuadError);
            AddLabel("TimeOffsetLabel", GetSwitchTimeOffsetLabel);
            AddLabel("CpichPowerLabel", SoftpanelResources.Methods.CPICHPower);
            AddLabel("TotalPowerLabel", SoftpanelResources.Methods.TotalPower);
            AddLabel("Qam64RcdeLabel", SoftpanelResources.Methods.QAM64RCDE);
            AddLabel("PeakRcdeLabel", SoftpanelResources.Methods.PeakRCDE);


            // The index picks the entry in the six-element pass/fail lists; the override below
            // turns each call into two indicators, e.g. "RhoFailIndicator" reads entry 2 for both
            // "RhoFailIndicatorAverage" and "RhoFailIndicatorPeak".
            AddFailIndicator("RhoFailIndicator", 2);
            AddFailIndicator("RmsEvmFailIndicator", 0);
            AddFailIndicator("PeakEvmFailIndicator", 1);
            AddFailIndicator("PkCdeFailIndicator", 3);
            AddFailIndicator("FreqErrFailIndicator", 4);
            AddFailIndicator("CpichPowerFailIndicator", 5);

            // The title and name are supplied as delegates and produced when evaluated.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.PeakAverageMetrics);
            Name.GetFunction = SoftpanelResources.Methods.PeakAverageMetrics;
        }

        /// <summary>
        /// Overloads the base single-key helper by parameter count, so the calls inside reach the
        /// base method rather than recursing.
        /// </summary>
        void AddResultValueForFreq(string name, string keyForAverage, string keyForPeak)
        {
            AddResultValueForFreq(name + "Average", keyForAverage);
            AddResultValueForFreq(name + "Peak", keyForPeak);
        }

        void AddResultValuesForDouble(string name, int precision, string keyForAverage, string keyForPeak, string unitStrings = null)
        {
            AddResultValueForDouble(name + "Average", keyForAverage, precision, unitStrings);
            AddResultValueForDouble(name + "Peak", keyForPeak, precision, unitStrings);
        }

        void AddResultValuesForTimeOffset(string name, int precision, string keyForAverage, string keyForPeak, Func<string> unitStringFunc)
        {
            AddResultValueForTimeOffset(name + "Average", keyForAverage, precision, unitStringFunc);
            AddResultValueForTimeOffset(name + "Peak", keyForPeak, precision, unitStringFunc);
        }

        void AddResultValuesForIQImbalance(string name, int precision, string keyForAverage, string keyForPeak, string unitStrings = null)
        {
            AddResultValueForIQImbalance(name + "Average", keyForAverage, precision, unitStrings);
            AddResultValueForIQImbalance(name + "Peak", keyForPeak, precision, unitStrings);
        }

        void AddResultValuesForPkRcde()
        {
            AddResultValuesForPkRcdeForPeakAvg("PeakRcde", 2, "Peak RCDE Avg", "Peak RCDE Max", "dB", "Peak RCDE Max Symbol Rate", "Peak RCDE Max Code Index", "Peak RCDE Max IQ Part");
        }

        void AddResultValuesForActivePkCde()
        {
            AddResultValuesForPkCdeForPeakAvg("PkActiveCde", 2, "Peak Active CDE Averaged", "Peak Active CDE Max", "dB", "Peak Active CDE Code Level", "Peak Active CDE Code Index", "Peak Active CDE I/Q Type");
        }

        void AddResultValuesForPkCde()
        {
            AddResultValuesForPkCdeForPeakAvg("PkCde", 2, "Peak Cde Result Avg", "Peak Cde Result Max", "dB", "Peak CDE Code Level", "Peak Cde Channel Number", "Peak CDE Code I/Q Type");
        }

        /// <summary>
        /// Registers a value whose text may carry the IQ compensation tag added by
        /// GetResultValueForIQImbalance.
        /// </summary>
        void AddResultValueForIQImbalance(string name, string key, int precision, string unitStrings)
        {
            var value = new ResultValueEx(name);
            value.GetFunction = () => GetResultValueForIQImbalance(key, precision, unitStrings);
            AddValue(value);
        }

        /// <summary>
        /// Both columns use the BTS-only CPICH formatting; only the data key differs.
        /// </summary>
        void AddResultValuesForCpichPower(string name, int precision, string keyForAverage, string keyForPeak, string unitStrings)
        {
            var valueForAvg = new ResultValueEx(name + "Average");
            valueForAvg.GetFunction = () => GetResultValueForCpichPower(keyForAverage, precision, unitStrings);
            AddValue(valueForAvg);

            var valueForPeak = new ResultValueEx(name + "Peak");
            valueForPeak.GetFunction = () => GetResultValueForCpichPower(keyForPeak, precision, unitStrings);
            AddValue(valueForPeak);
        }

        /// <summary>
        /// Both columns are gated by device and HSPA+ state in GetResultValueForQam64Rcde.
        /// </summary>
        void AddResultValuesForQam64Rcde(string name, int precision, string keyForAverage, string keyForPeak, string unitStrings)
        {
            var valueForAvg = new ResultValueEx(name + "Average");
            valueForAvg.GetFunction = () => GetResultValueForQam64Rcde(keyForAverage, precision, unitStrings);
            AddValue(valueForAvg);

            var valueForPeak = new ResultValueEx(name + "Peak");
            valueForPeak.GetFunction = () => GetResultValueForQam64Rcde(keyForPeak, precision, unitStrings);
            AddValue(valueForPeak);
        }

        /// <summary>
        /// The average column shows only the number, through the three-argument overload; the peak
        /// column also appends the code level, index and I/Q part.
        /// </summary>
        void AddResultValuesForPkCdeForPeakAvg(string name, int precision, string keyForAverage, string keyForPeak, string unitStrings, string keyForCodeLevel,
            string keyForCodeIndex, string keyForIqPart)
        {
            var valueForAvg = new ResultValueEx(name + "Average");
            valueForAvg.GetFunction = () => GetResultValueForPkCdeForPeak(keyForAverage, precision, unitStrings);
            AddValue(valueForAvg);

            var valueForPeak = new ResultValueEx(name + "Peak");
            valueForPeak.GetFunction = () => GetResultValueForPkCdeForPeak(keyForPeak, precision, unitStrings, keyForCodeLevel, keyForCodeIndex, keyForIqPart);
            AddValue(valueForPeak);
        }

        /// <summary>
        /// Used for the average column; the default skipCheck of GetResultValueForDouble still maps
        /// a sentinel reading to "---".
        /// </summary>
        string GetResultValueForPkCdeForPeak(string key, int precision, string unit)
        {
            // Peak CDE is shown as "---" for a PRACH preamble measurement; the peak column makes
            // the same check.
            var skipCheck = IsPrachPreamble();
            if (!skipCheck)
            {
                return GetResultValueForDouble(key, precision, unit);
            }
            return InvalidValueString;
        }

        /// <summary>
        /// On a BTS a result reads as the formatted value, a space, then e.g. "at C5 (3)". A
        /// sentinel peak still gets the code text appended, e.g. "--- C(-)".
        /// </summary>
        string GetResultValueForPkCdeForPeak(string key, int precision, string unit, string keyForCodeLevel, string keyForCodeIndex, string keyForIqPart)
        {
            if (IsPrachPreamble())
            {
                return InvalidValueString;
            }
            var overAllResultValue = GetResultValueForDouble(key, precision, unit);
            var peakCdeInfo = GetPeakCdeCodeInfo(keyForCodeLevel, keyForCodeIndex, keyForIqPart);
            return overAllResultValue + " " + peakCdeInfo;
        }

        /// <summary>
        /// Same pairing as peak CDE, except that the code level comes from a symbol-rate key and
        /// both columns are limited to non-BTS devices.
        /// </summary>
        private void AddResultValuesForPkRcdeForPeakAvg(string name, int precision, string keyForAverage, string keyForPeak, string unitStrings,
            string keyForsymbolRate, string keyForCodeIndex, string keyForIqPart)
        {
            var valueForAvg = new ResultValueEx(name + "Average");
            valueForAvg.GetFunction = () => GetResultValueForPkRcdeForPeak(keyForAverage, precision, unitStrings);
            AddValue(valueForAvg);

            var valueForPeak = new ResultValueEx(name + "Peak");
            valueForPeak.GetFunction = () => GetResultValueForPkRcdeForPeak(keyForPeak, precision, unitStrings, keyForsymbolRate, keyForCodeIndex, keyForIqPart);
            AddValue(valueForPeak);
        }

        /// <summary>
        /// Average column: only non-BTS devices show a number; a BTS gets "---" without the key
        /// being read.
        /// </summary>
        private string GetResultValueForPkRcdeForPeak(string key, int precision, string unitStrings)
        {
            var currentRadioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            var isBts = currentRadioDevice.Value == RadioDevice.Bts;
            if (!isBts)
            {
                return GetResultValueForDouble(key, precision, unitStrings);
            }
            return InvalidValueString;
        }

        string GetResultValueForPkRcdeForPeak(string key, int precision, string unit, string keyForsymbolRate, string keyForCodeIndex, string keyForIqPart)
        {
            var currentRadioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            var isBts = currentRadioDevice.Value == RadioDevice.Bts;
            if (isBts)
            {
                return InvalidValueString;
            }
            var overAllResultValue = GetResultValueForDouble(key, precision, unit);
            var peakCdeInfo = GetPeakRcdeCodeInfo(keyForsymbolRate, keyForCodeIndex, keyForIqPart);
            return overAllResultValue + " " + peakCdeInfo;
        }

        /// <summary>
        /// The code level is derived by WcdmaCommonUtil.GetCodeLevel from the symbol rate truncated
        /// to int, and the code index is truncated from a double. The I/Q part is "I" only when the
        /// stored value is within about 1e-15 of 1; any other value, including a sentinel, gives
        /// "Q".
        /// </summary>
        string GetPeakRcdeCodeInfo(string symbolRateKey, string codeIndexKey, string codeIqKey)
        {
            var symbolRate = Data.SafeGet<IDoubleParameter>(symbolRateKey).Value;
            var codeLevel = WcdmaCommonUtil.GetCodeLevel((int)symbolRate);
            var codeIndex = (int)Data.SafeGet<IDoubleParameter>(codeIndexKey).Value;
            var codeIq = AlmostEqual(Data.SafeGet<IDoubleParameter>(codeIqKey).Value, 1d) ? "I" : "Q";

            // Either a level or an index of -999 gives the placeholder; a sentinel index keeps the
            // value -999 through the int cast, so it is still caught here.
            if (codeLevel == InvalidValue || codeIndex == InvalidValue)
                return "C(-):-";
            return string.Format("at C{0:D} ({1:D}):{2:S}", codeLevel, codeIndex, codeIq);
        }

        /// <summary>
        /// Shown only on a BTS with "Hspa Plus Enable" set; if either check fails, "---" is
        /// returned before the result key is read.
        /// </summary>
        string GetResultValueForQam64Rcde(string key, int precision, string unitStrings)
        {
            var currentRadioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            var isBts = currentRadioDevice.Value == RadioDevice.Bts;
            if (!isBts)
            {
                return InvalidValueString;
            }
            var hspaPlusEnableFlag = Data.SafeGet<IBooleanParameter>("Hspa Plus Enable");
            if (!hspaPlusEnableFlag.Value)
            {
                return InvalidValueString;
            }
            return GetResultValueForDouble(key, precision, unitStrings);
        }

        /// <summary>
        /// CPICH power is shown only on a BTS; other devices get "---".
        /// </summary>
        string GetResultValueForCpichPower(string key, int precision, string unitStrings)
        {
            var currentRadioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            var isBts = currentRadioDevice.Value == RadioDevice.Bts;
            if (!isBts)
            {
                return InvalidValueString;
            }
            return GetResultValueForDouble(key, precision, unitStrings);
        }

        /// <summary>
        /// When "EVM Min by IQ Imbalance" is set, the IQComp text is appended after a space, even
        /// when the value itself is "---".
        /// </summary>
        string GetResultValueForIQImbalance(string key, int precision, string unitStrings)
        {
            var evmMinFlag = Data.SafeGet<IBooleanParameter>("EVM Min by IQ Imbalance");
            if (evmMinFlag.Value)
                return GetResultValueForDouble(key, precision, unitStrings) + " " + SoftpanelResources.IQComp;
            return GetResultValueForDouble(key, precision, unitStrings);
        }

        /// <summary>
        /// Both columns read the same index from separate average and peak lists, each required to
        /// hold at least 6 entries; a null or shorter list shows "F" in that column.
        /// </summary>
        protected override void AddFailIndicator(string name, int index)
        {
            AddFailIndicator(name + "Average", index, "Pass/Fail List Average", 6);
            AddFailIndicator(name + "Peak", index, "Pass/Fail List Peak", 6);
        }
    }
}
