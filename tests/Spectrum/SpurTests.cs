namespace Xsa.Presentation.Tests.Spectrum
{
    using System.Linq;
    using Agilent.SA.Measurements.SpuriousEmission;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SpuriousEmission;
    using Xunit;
    using static SpectrumViews;

    public class SpurTests
    {
        private static Keysight.XFramework.ViewData Build(SpectrumMeasurement meas) =>
            new CommonSpurViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        private static SpurMeasSetupViewData Setup(SpectrumMeasurement meas) => (SpurMeasSetupViewData)Build(meas).MeasSetup;

        [Fact]
        public void Spurious_screen_builds_its_setup_with_type_and_report_mode_choices()
        {
            var vd = Build(new SpectrumMeasurement("SPUR"));

            Assert.Equal("Center Frequency UI", Info(vd.Frequency).KeyMap["CenterFrequency"]);
            Assert.Equal(SpuriousEmissionNameStrings.SweepTypeAuto, Info(vd.Sweep).KeyMap["SweepTypeWithoutAuto"]);
            var setup = Assert.IsType<SpurMeasSetupViewData>(vd.MeasSetup);
            Assert.Equal(UnitTerminations.DbmOnlyUnits, (object)setup.ValuesInfo.Units["AbsolutePowerUnits"]);

            var measType = (EnumParamValue)setup.Values[SpuriousEmissionNameStrings.MeasType];
            Assert.Equal(new object[] { MeasTypeSelection.Specified, MeasTypeSelection.Measured }, measType.Values.Select(m => m.EnumValue).ToArray());
            var report = (EnumParamValue)setup.Values[SpuriousEmissionNameStrings.ReportModeSelection];
            Assert.Equal(3, report.Values.Count);
            Assert.Equal("SpurReportModeTitle", report.Label);
            Assert.Equal("Spur", setup[SpuriousEmissionNameStrings.Spur].Label);
        }

        [Fact]
        public void Range_result_reads_the_executing_range_for_a_multi_value_complete_measurement()
        {
            var meas = new SpectrumMeasurement("SPUR");
            meas.Data.SafeGet<INumericParameter>(SpuriousEmissionNameStrings.DisplayRangeNumber).FormattedValue = "3";
            meas.Data.SafeGet<INumericParameter>(SpuriousEmissionNameStrings.ExecutingRangeNumber).FormattedValue = "7";
            var measType = meas.Data.SafeGet<IEnumParameter>(SpuriousEmissionNameStrings.MeasType);
            measType.Value = MeasTypeSelection.Measured;
            var range = (ResultValueEx)Setup(meas).Values[SpuriousEmissionNameStrings.DisplayResultRangeNumber];

            Assert.Equal("3", (string)range.Value);
            measType.Value = MeasTypeSelection.MultiValueComplete;
            Assert.Equal("7", (string)range.Value);
        }

        [Fact]
        public void Carrier_config_action_appears_only_where_the_measurement_has_it()
        {
            var withMeas = new SpectrumMeasurement("SPUR");
            withMeas.Data["ApplyCarrConfToRangeTableForSpur"] = new BooleanParameter();

            Assert.False(Setup(new SpectrumMeasurement("SPUR")).Values.ContainsKey("ApplyCarrConfToRangeTableForSpur"));
            Assert.True(Setup(withMeas).Values.ContainsKey("ApplyCarrConfToRangeTableForSpur"));
        }

        [Fact]
        public void Frequency_arrays_are_read_with_the_offset_key_only_when_the_measurement_has_a_frequency_offset()
        {
            var plain = new SpectrumMeasurement("SPUR");
            var offset = new SpectrumMeasurement("SPUR");
            offset.Data["Frequency Offset"] = new FrequencyParameter();

            Assert.Equal("Without", Xsa.Presentation.SpuriousEmission.SpurEmissionUtil.GetAppropirateKeyName(plain.Data, "With", "Without"));
            Assert.Equal("With", Xsa.Presentation.SpuriousEmission.SpurEmissionUtil.GetAppropirateKeyName(offset.Data, "With", "Without"));
        }

        [Fact]
        public void Noise_corrections_show_in_setup_only_with_adaptive_correction()
        {
            var withMeas = new SpectrumMeasurement("SPUR");
            withMeas.Data["NoiseCorrectionsAdaptive"] = new BooleanParameter();

            Assert.False(Setup(new SpectrumMeasurement("SPUR")).ValuesInfo.VisibleState["NoiseCorrectionsGui"]);
            Assert.True(Setup(withMeas).ValuesInfo.VisibleState["NoiseCorrectionsGui"]);
        }
    }
}
