/*
 * Tests how the noise figure trace data type drives the Y scale: units, the engine parameter keys
 * for reference level, scale per division and reference position, the key maps put into a
 * ValuesInfo, and the reference position enum. Most tests call the static NfigAmplitudeUtil
 * helpers on a plain EnumParameter or on the dictionary of a new engine measurement. The limit
 * table test instead builds NfigLimitViewData, makes its table, and then changes the trace type,
 * so each change is seen through the column's label function and not through a rebuilt table.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Agilent.SA.Measurements.NoiseFigure;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.NoiseFigure;
    using Xunit;

    /// <summary>The noise figure Y scale: units, parameters and key maps follow the trace's data type.</summary>
    public class NfigAmplitudeTests
    {
        [Fact]
        public void Units_are_none_for_noise_factor_kelvin_for_t_effective_and_db_otherwise()
        {
            // Noise factor has no unit, so the unit text is empty; gain, like the other listed
            // types, falls back to dB.
            Assert.Equal("", NfigAmplitudeUtil.GetYScaleUnits(NFTraceDataType.NoiseFactor).ToString());
            Assert.Equal(UnitTerminations.TemperatureUnits.ToString(), NfigAmplitudeUtil.GetYScaleUnits(NFTraceDataType.TEffective).ToString());
            Assert.Equal(UnitTerminations.DbUnits.ToString(), NfigAmplitudeUtil.GetYScaleUnits(NFTraceDataType.Gain).ToString());
        }

        [Fact]
        public void Limit_table_amplitude_is_bare_for_noise_factor_kelvin_for_t_effective_and_db_for_y_factor()
        {
            // The limit display array gets one element, so the measurement has one limit, before
            // the limit view data is built over it.
            var meas = new NfigTestMeasurement();
            ((IParameterArray)meas.DataDictionary.SafeGet<IBooleanParameterArray>("LimitDisplay")).Size = 1;
            var limits = new NfigLimitViewData(meas, new ValuesInfo(), new ServiceContext());
            // The table is made for the limit that SelectedLimit selects.
            limits.SetLimitTable(meas.DataDictionary.SafeGet<IIntParameter>("SelectedLimit"));
            // The table is read once; the label assertions below call LabelFunction each time, so
            // the label follows the trace type without a new table.
            var table = (Keysight.XFramework.Presentation.LocalDataTable)limits["SelectedLimitTable"].Value;
            var traceType = meas.DataDictionary.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);

            // Y factor gives "Amptd (dB)", T effective "Amptd (K)" and noise factor a bare
            // "Amptd".
            traceType.Value = NFTraceDataType.YFactor;
            Assert.Equal("Amptd (dB)", table.Columns["YAxisColumn"].LabelFunction());
            traceType.Value = NFTraceDataType.TEffective;
            Assert.Equal("Amptd (K)", table.Columns["YAxisColumn"].LabelFunction());
            traceType.Value = NFTraceDataType.NoiseFactor;
            Assert.Equal("Amptd", table.Columns["YAxisColumn"].LabelFunction());
        }

        [Fact]
        public void Scale_parameters_follow_the_trace_data_type()
        {
            var data = new Keysight.XFramework.Presentation.EngineMeasurement("Noise Figure").DataDictionary;
            var traceData = new EnumParameter { Value = NFTraceDataType.Gain };

            // With the separate layout and a gain trace, all three out parameters carry the gain
            // keys.
            NfigAmplitudeUtil.GetYScaleParams(data, NoiseFigureEnums.Layout.Sep, traceData, out var refLevel, out var scalePerDiv, out var refPosition);

            Assert.Equal(NameStrings.gainYRefValue, refLevel.Key);
            Assert.Equal(NameStrings.gainYScalePerDiv, scalePerDiv.Key);
            Assert.Equal(NameStrings.gainRefPosition, refPosition.Key);
        }

        [Fact]
        public void An_unlisted_data_type_scales_with_the_noise_figure_parameters()
        {
            var data = new Keysight.XFramework.Presentation.EngineMeasurement("Noise Figure").DataDictionary;
            // None is not one of the listed data types, so it gets the noise figure reference
            // level key.
            var traceData = new EnumParameter { Value = NFTraceDataType.None };

            NfigAmplitudeUtil.GetYScaleParams(data, NoiseFigureEnums.Layout.Sep, traceData, out var refLevel, out _, out _);

            Assert.Equal(NameStrings.noiseFigureYRefValue, refLevel.Key);
        }

        [Fact]
        public void The_second_trace_maps_its_own_keys()
        {
            var info = new ValuesInfo();
            // The first call, with false, maps the plain keys to the gain parameters.
            NfigAmplitudeUtil.AddAmplitudeKeyMaps(info, NFTraceDataType.Gain, false);
            // The second call, with true, adds the keys ending in "2" for the P cold parameters
            // and leaves the first trace's gain mapping as it was.
            NfigAmplitudeUtil.AddAmplitudeKeyMaps(info, NFTraceDataType.PCold, true);

            Assert.Equal(NameStrings.gainYScalePerDiv, info.KeyMap["ScalePerDivision"]);
            Assert.Equal(NameStrings.pColdYScalePerDiv, info.KeyMap["ScalePerDivision2"]);
            Assert.Equal(NameStrings.pColdYRefValue, info.KeyMap["ReferenceLevel2"]);
            Assert.Equal(NameStrings.pColdRefPosition, info.KeyMap["YRefPosition2"]);
        }

        [Fact]
        public void A_meter_result_maps_no_reference_position()
        {
            // A meter result gets the meter view's T effective keys and no YRefPosition entry.
            var info = NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.TEffective);

            Assert.Equal(NameStrings.meterViewTeffYScalePerDiv, info.KeyMap["ScalePerDivision"]);
            Assert.Equal(NameStrings.meterViewTeffYRefValue, info.KeyMap["ReferenceLevel"]);
            Assert.False(info.KeyMap.ContainsKey("YRefPosition"));
        }

        [Fact]
        public void Reference_position_is_top_or_bottom_as_set_and_middle_otherwise()
        {
            Assert.Equal(YRefPosition.TopRC, NfigAmplitudeUtil.GetYRefPosition(new EnumParameter { Value = NoiseFigureEnums.RefPosition.Top }));
            Assert.Equal(YRefPosition.BottomRC, NfigAmplitudeUtil.GetYRefPosition(new EnumParameter { Value = NoiseFigureEnums.RefPosition.Bottom }));
            // A null parameter is read as middle, the same as any setting other than top or
            // bottom.
            Assert.Equal(YRefPosition.MiddleRC, NfigAmplitudeUtil.GetYRefPosition(null));
        }
    }
}
