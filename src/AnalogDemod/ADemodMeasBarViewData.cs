/*
 * Fills the analog demod measurement bar. The constructor calls AddSpecificValues and then hides
 * the mixer bias annotation. AddSpecificValues looks up each named parameter in Data, keeps it in
 * a field, and adds display values only when the cast succeeds. Text annotations are ComputedValue
 * strings whose GetFunction reads those fields; the low- and high-pass annotations read both the
 * filter choice and its manual cutoff. Values set manually carry a leading '#' in the filter
 * annotations and in the measure time label.
 */
using System;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.AnalogDemod
{
    internal class ADemodMeasBarViewData : MeasBarViewData
    {
        #region Private Members

        /// <summary>
        /// These fields hold the parameters found in Data so the annotation callbacks can read them
        /// later; a field stays null when the `as` cast fails.
        /// </summary>
        private IFrequencyParameter _cf;
        private IFrequencyParameter _channelBw;
        private ITimeParameter _demodTime;
        private IBooleanParameter _demodTimeAuto;
        private IEnumParameter _lpFilter;
        private IEnumParameter _hpFilter;
        private IEnumParameter _bpFilter;
        private IEnumParameter _deemphasis;
        private IFrequencyParameter _manualLpfCutoffFreq;
        private IFrequencyParameter _manualHpfCutoffFreq;

        #endregion Private Members

        #region Public Methods

        public ADemodMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddSpecificValues();
            // MixerBiasAnnotation can be null here, so it is checked before being hidden.
            if (MixerBiasAnnotation != null)
            {
                MixerBiasAnnotation.IsVisible = false;
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void AddSpecificValues()
        {
            // A parameter of another type gives null through `as`, which skips the block instead
            // of throwing.
            _cf = Data["Center Frequency"] as IFrequencyParameter;

            if (_cf != null)
            {
                // The center frequency annotation is formatted by FormatFrequency from the raw
                // value, not by the parameter's own FormattedValue.
                var cf = new ComputedValue<string>(Data, CenterFreqAnnotationKey, true, _cf);
                cf.LabelFunc = SoftpanelResources.Methods.CenterFreq;
                cf.GetFunction = () =>
                {
                    return FormatFrequency(_cf.Value);
                };
                AddValue(cf);
            }

            _channelBw = Data["ChannelBW"] as IFrequencyParameter;

            //Channel BW
            if (_channelBw != null)
            {
                // Each filter-like parameter here gets two entries: a text annotation for the bar
                // and an editable value.
                AddValue(new ComputedValue<string>(Data, "ChannelBwAnnotation", true, _channelBw)
                {
                    GetFunction = GetChannelBwAnnotation
                });
                NumericParamValue channelBWValue = new NumericParamValue(_channelBw, null, true);
                channelBWValue.LabelFunc = SoftpanelResources.Methods.ChannelBW;
                channelBWValue.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                AddValue(channelBWValue);
            }

            _demodTime = Data["DemodTime"] as ITimeParameter;
            _demodTimeAuto = Data["DemodTimeAuto"] as IBooleanParameter;

            if (_demodTime != null && _demodTimeAuto != null)
            {
                NumericParamValue measTime = new NumericParamValue(_demodTime, null, true);
                measTime.LabelFunc = SoftpanelResources.Methods.MeasTime;
                measTime.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                // When DemodTimeAuto is off, the label gets a '#' prefix; the lambda reads the
                // resource string each time the label is asked for.
                measTime.Modifier = new ValueModifier<ParamValue>((p) =>
                {
                    if (_demodTimeAuto.Value)
                        p.LabelFunc = SoftpanelResources.Methods.MeasTime;
                    else
                        p.LabelFunc = () => "#" + SoftpanelResources.MeasTime;
                }, _demodTimeAuto);

                AddValue(measTime);
                // The auto/manual toggle is added right after the time value it controls.
                AddValue(new BooleanParamValue(_demodTimeAuto, BoolLabelType.AUTOMAN));
            }

            _lpFilter = Data["LPFilter"] as IEnumParameter;
            _manualLpfCutoffFreq = Data["LPFCutoffFrequency"] as IFrequencyParameter;

            //Low Pass Filter
            if (_lpFilter != null)
            {
                // Built over both the filter choice and the manual cutoff, because
                // GetLPFilterAnnotation reads the cutoff when the filter is Manual.
                AddValue(new ComputedValue<string>(Data, "LowpassFilterAnnotation", true, _lpFilter, _manualLpfCutoffFreq)
                {
                    GetFunction = GetLPFilterAnnotation
                });
                EnumParamValue lpFilterEnum = new EnumParamValue(_lpFilter, null, null);
                lpFilterEnum.LabelFunc = SoftpanelResources.Methods.LowpassFilterAbbr;
                AddValue(lpFilterEnum);
            }
            // Added independently of the filter enum, so the manual cutoff shows even when
            // LPFilter is absent.
            if (_manualLpfCutoffFreq != null)
            {
                NumericParamValue lpFilterValue = new NumericParamValue(Data, "LPFCutoffFrequency", null, true);
                lpFilterValue.LabelFunc = SoftpanelResources.Methods.LPFManualFilter;
                lpFilterValue.Units = UnitTerminations.FrequencyUnits;
                AddValue(lpFilterValue);
            }

            _hpFilter = Data["HPFilter"] as IEnumParameter;
            _manualHpfCutoffFreq = Data["HPFCutoffFrequency"] as IFrequencyParameter;

            //High Pass Filter
            if (_hpFilter != null)
            {
                AddValue(new ComputedValue<string>(Data, "HighpassFilterAnnotation", true, _hpFilter, _manualHpfCutoffFreq)
                {
                    GetFunction = GetHPFilterAnnotation
                });
                EnumParamValue hpFilterEnum = new EnumParamValue(_hpFilter, null, null);
                hpFilterEnum.LabelFunc = SoftpanelResources.Methods.HighpassFilterAbbr;
                AddValue(hpFilterEnum);
            }
            if (_manualHpfCutoffFreq != null)
            {
                NumericParamValue hpFilterValue = new NumericParamValue(Data, "HPFCutoffFrequency", null, true);
                hpFilterValue.LabelFunc = SoftpanelResources.Methods.HPFManualFilter;
                hpFilterValue.Units = UnitTerminations.FrequencyUnits;
                AddValue(hpFilterValue);
            }

            // Band-pass and de-emphasis get enum values only, with no annotation.
            _bpFilter = Data["BPFilter"] as IEnumParameter;

            //Band Pass Filter
            if (_bpFilter != null)
            {
                EnumParamValue bpFilterEnum = new EnumParamValue(_bpFilter, null, null);
                bpFilterEnum.LabelFunc = SoftpanelResources.Methods.BandpassFilterAbbr;
                AddValue(bpFilterEnum);
            }

            _deemphasis = Data["Deemphasis"] as IEnumParameter;

            //DeEmphasis
            if (_deemphasis != null)
            {
                EnumParamValue deEmphasisFilterEnum = new EnumParamValue(_deemphasis, null, null);
                deEmphasisFilterEnum.LabelFunc = SoftpanelResources.Methods.DeEmphasis;
                AddValue(deEmphasisFilterEnum);
            }
        }

        private string GetChannelBwAnnotation()
        {
            string str = string.Empty;
            str = SoftpanelResources.ChannelBwAbbr + ": " + _channelBw.FormattedValue;
            return str;
        }

        /// <summary>
        /// Manual shows '#', the abbreviation and the manual cutoff frequency; any other choice
        /// shows the abbreviation and the enum's formatted value.
        /// </summary>
        private string GetLPFilterAnnotation()
        {
            string str = string.Empty;
            if (_lpFilter.Value.Equals(LPFilter.Manual))
            {
                str = "#" + SoftpanelResources.LowpassFilterAbbr + ": " + _manualLpfCutoffFreq.FormattedValue;
            }
            else
            {
                str = SoftpanelResources.LowpassFilterAbbr + ": " + _lpFilter.FormattedValue;
            }

            return str;
        }

        /// <summary>
        /// Same rule as GetLPFilterAnnotation, applied to the high-pass filter and its cutoff.
        /// </summary>
        private string GetHPFilterAnnotation()
        {
            string str = string.Empty;
            if (_hpFilter.Value.Equals(HPFilter.Manual))
            {
                str = "#" + SoftpanelResources.HighpassFilterAbbr + ": " + _manualHpfCutoffFreq.FormattedValue;
            }
            else
            {
                str = SoftpanelResources.HighpassFilterAbbr + ": " + _hpFilter.FormattedValue;
            }

            return str;
        }

        /// <summary>
        /// Scales a frequency to a mantissa whose exponent is log10 of the magnitude, rounded down
        /// to a multiple of 3. For example, 1234567.8 floors to 1234567; log10 is about 6.09,
        /// divided by 3 is about 2.03, which floors to 2; times 3 gives 6, so unitValue is
        /// 1.234567. The unit text comes from FreqUnitString on the floored value.
        /// </summary>
        private string FormatFrequency(double value, string format = "G4")
        {
            double unitValue;

            // Zero is handled separately because Log10(0) is negative infinity.
            if (value == 0)
            {
                unitValue = 0;
            }
            else
            {
                // Round down this number first..
                value = Math.Floor(value);

                // Abs gives a negative frequency the same exponent as its magnitude.
                var log = Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
                unitValue = (value / Math.Pow(10, log));
            }

            return unitValue.ToString() + " " + Agilent.SA.Measurements.NumericStringFormatter.FreqUnitString(value);
        }
        #endregion Private Methods
    }
}
