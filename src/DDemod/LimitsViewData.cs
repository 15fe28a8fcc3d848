/*
 * Builds the limit-test settings for DDemod measurements. In a fixed order, the constructor adds
 * the limit test switch and numeric limits for Tx power, RMS EVM, RMS offset EVM, frequency error,
 * clock error and deviation accuracy. Each of these is skipped when its name appears in
 * ValuesInfo.ExcludeKeys. Several limits are bound through ValueModifier to enum or boolean
 * parameters, such as modulation format or the Hz/ppm unit selectors. Their label, visibility or
 * read-only state is set when they are built and recomputed when those parameters change. When the
 * data dictionary is named "DDEMod", trace limit values are also merged in and exposed through
 * TraceLimit.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.XFramework;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.DDemod
{
    internal class LimitsViewData : ViewData
    {
        /// <summary>
        /// This field stays null unless the constructor's name check matches, so callers of
        /// TraceLimit must handle null.
        /// </summary>
        private TraceLimitViewData _traceLimitViewData;

        public TraceLimitViewData TraceLimit
        {
            get { return _traceLimitViewData; }
        }

        public LimitsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Measurement and Data are assigned before any Add method runs, because every one of
            // those methods reads Data.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            AddPassFailOnOff();
            AddTxPowerLimit();
            AddRmsEvmLimit();
            AddRmsOffsetEvmLimit();
            AddFreqErrorLimit();
            AddClockErrorLimit();
            AddDeviationAccuracyLimit();

            // The comparison is an exact, case-sensitive string match; dictionaries with any other
            // name get no trace limit values.
            if (Data.Name == "DDEMod")
            {
                // Assigning inside the call keeps a reference to the merged view data so that
                // TraceLimit can return it.
                Merge(_traceLimitViewData = new TraceLimitViewData(meas, info, context));
            }
        }

        private void AddPassFailOnOff()
        {
            // Every Add method opens with this kind of check: a name listed in ExcludeKeys
            // suppresses its control entirely.
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.IsLimitTestOn))
                return;

            // Limit values are created from the parameter name directly, with no key map lookup as
            // in the sweep view.
            var isLimitTestOn = new BooleanParamValue(Data, Agilent.SA.Names.IsLimitTestOn, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.LimitTest
            };

            AddValue(isLimitTestOn);
        }

        private void AddTxPowerLimit()
        {
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.TxPowerAvgLimit))
                return;

            // dBm is the only unit offered for this limit.
            var txPowerAvgLimit = new NumericParamValue(Data, Agilent.SA.Names.TxPowerAvgLimit)
            {
                LabelFunc = SoftpanelResources.Methods.TxPower,
                Converter = new NumericConverter(Units.dBm, 1),
                Units = UnitTerminations.DbmOnlyUnits
            };

            AddValue(txPowerAvgLimit);
        }

        private void AddRmsEvmLimit()
        {
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RmsEvmAvgLimit))
                return;

            // The label of the EVM limit depends on the modulation format, so the modifier below
            // is bound to the radio standard and modulation format parameters and re-evaluates the
            // label when either changes.
            IEnumParameter radioStandard = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RadioStandard);
            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.ModulationFormat);

            var rmsEvmAvgLimit = new NumericParamValue(Data, Agilent.SA.Names.RmsEvmAvgLimit)
            {
                LabelFunc = GetEvmLimitLabelFunc(),
                Units = UnitTerminations.PercentUnits,
                Converter = new PercentConverter("{0:f2}"),
            };

            rmsEvmAvgLimit.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.LabelFunc = GetEvmLimitLabelFunc();
            }, radioStandard, modFormat);

            AddValue(rmsEvmAvgLimit);
        }
        /// <summary>
        /// Checks ASK first, then the FSK or CpmFm formats, and falls back to the RMS EVM label for
        /// every other format. Because ASK is tested first, it wins if a format passed more than
        /// one check.
        /// </summary>
        private Func<string> GetEvmLimitLabelFunc()
        {
            if (DDemodMeasUtils.IsAskFormat(Data))
            {
                return SoftpanelResources.Methods.RmsAskError;
            }
            if (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data))
            {
                return SoftpanelResources.Methods.RmsFskError;
            }
            return SoftpanelResources.Methods.RMSEVM;
        }
        private void AddRmsOffsetEvmLimit()
        {
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RmsOffsetEvmAvgLimit))
                return;

            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.ModulationFormat);

            // The control is visible only when IsOffsetQpskFormat or IsShapedOqpskFormat holds.
            // The modifier repeats the same test so that visibility follows modulation format
            // changes.
            var rmsOffsetEvmAvgLimit = new NumericParamValue(Data, Agilent.SA.Names.RmsOffsetEvmAvgLimit)
            {
                LabelFunc = SoftpanelResources.Methods.RMSOffsetEVM,
                Units = UnitTerminations.PercentUnits,
                Converter = new PercentConverter("{0:f2}"),
                IsVisible = DDemodMeasUtils.IsOffsetQpskFormat(Data) || DDemodMeasUtils.IsShapedOqpskFormat(Data)
            };

            // This modifier is bound only to modulation format, unlike the EVM label, which also
            // follows the radio standard.
            rmsOffsetEvmAvgLimit.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = DDemodMeasUtils.IsOffsetQpskFormat(Data) || DDemodMeasUtils.IsShapedOqpskFormat(Data);
            }, modFormat);

            AddValue(rmsOffsetEvmAvgLimit);
        }

        private void AddFreqErrorLimit()
        {
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RmsFreqErrorAvgLimitInHz))
                return;

            // The Hz and ppm frequency error limits are two separate parameters, not one value
            // shown in two units. This selector decides which of them is visible.
            IEnumParameter freqErrUnit = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.FreqErrorTestUnit);

            // The enum value is cast to int and then to HertzPpm. Hertz shows this control and Ppm
            // shows the one below, so normally only one of the pair is visible.
            var rmsFreqErrorAvgLimitInHz = new NumericParamValue(Data, Agilent.SA.Names.RmsFreqErrorAvgLimitInHz)
            {
                LabelFunc = SoftpanelResources.Methods.FrequencyError,
                Units = UnitTerminations.FrequencyUnits,
                IsVisible = (HertzPpm)(int)freqErrUnit.Value == HertzPpm.Hertz,
                Converter = new FrequencyConverter(),
            };

            rmsFreqErrorAvgLimitInHz.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (HertzPpm)(int)freqErrUnit.Value == HertzPpm.Hertz;
            }, freqErrUnit);

            AddValue(rmsFreqErrorAvgLimitInHz);


            // Returning here skips only the ppm limit, because the Hz limit has already been
            // added. Excluding the Hz name instead returns earlier, so neither limit is added.
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RmsFreqErrorAvgLimitInPpm))
                return;

            var rmsFreqErrorAvgLimitInPpm = new NumericParamValue(Data, Agilent.SA.Names.RmsFreqErrorAvgLimitInPpm)
            {
                LabelFunc = SoftpanelResources.Methods.FrequencyError,
                Units = UnitTerminations.PpmUnits,
                IsVisible = (HertzPpm)(int)freqErrUnit.Value == HertzPpm.Ppm,
                Converter = new NumericConverter(new Units("ppm"), 2),
            };

            rmsFreqErrorAvgLimitInPpm.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (HertzPpm)(int)freqErrUnit.Value == HertzPpm.Ppm;
            }, freqErrUnit);

            AddValue(rmsFreqErrorAvgLimitInPpm);
        }
        private void AddClockErrorLimit()
        {
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RmsClockErrorAvgLimitInHz))
                return;

            // This mirrors the frequency error pair with its own unit selector, including the same
            // order of exclusion checks and the same early return.
            IEnumParameter clkErrUnit = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.ClockErrorTestUnit);

            var rmsClockErrorAvgLimitInHz = new NumericParamValue(Data, Agilent.SA.Names.RmsClockErrorAvgLimitInHz)
            {
                LabelFunc = SoftpanelResources.Methods.ClockError,
                Units = UnitTerminations.FrequencyUnits,
                IsVisible = (HertzPpm)(int)clkErrUnit.Value == HertzPpm.Hertz,
                Converter = new FrequencyConverter(),
            };

            rmsClockErrorAvgLimitInHz.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (HertzPpm)(int)clkErrUnit.Value == HertzPpm.Hertz;
            }, clkErrUnit);

            AddValue(rmsClockErrorAvgLimitInHz);


            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RmsClockErrorAvgLimitInPpm))
                return;

            var rmsClockErrorAvgLimitInPpm = new NumericParamValue(Data, Agilent.SA.Names.RmsClockErrorAvgLimitInPpm)
            {
                LabelFunc = SoftpanelResources.Methods.ClockError,
                Units = UnitTerminations.PpmUnits,
                IsVisible = (HertzPpm)(int)clkErrUnit.Value == HertzPpm.Ppm,
                Converter = new NumericConverter(new Units("ppm"), 2),
            };

            rmsClockErrorAvgLimitInPpm.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (HertzPpm)(int)clkErrUnit.Value == HertzPpm.Ppm;
            }, clkErrUnit);

            AddValue(rmsClockErrorAvgLimitInPpm);
        }

        private void AddDeviationAccuracyLimit()
        {
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.DeviationAccuracyLimit))
                return;

            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.ModulationFormat);
            // The current FskDeviationRefAuto value decides whether the limit can be edited: when
            // it is true, the control is read-only.
            IBooleanParameter devRefAuto = Data.SafeGet<IBooleanParameter>(Agilent.SA.Names.FskDeviationRefAuto);

            var deviationAccuracyLimit = new NumericParamValue(Data, Agilent.SA.Names.DeviationAccuracyLimit)
            {
                LabelFunc = SoftpanelResources.Methods.DeviationAccuracy,
                Units = UnitTerminations.PercentUnits,
                Converter = new PercentConverter("{0:f2}"),
                IsVisible = DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data),
                IsReadOnly = devRefAuto.Value
            };

            // The modifier is bound to both modulation format and devRefAuto, and it recomputes
            // visibility and the read-only state together when either one changes.
            deviationAccuracyLimit.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data);
                pv.IsReadOnly = devRefAuto.Value;
            }, modFormat, devRefAuto);

            AddValue(deviationAccuracyLimit);
        }
    }
}
