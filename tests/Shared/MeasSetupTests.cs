/*
 * Builds the meas setup settings view data and the global view data on a new engine measurement.
 * Checks which values each offers, their labels, and how a ValuesInfo changes them through label
 * functions, excluded keys and key maps. Each test makes its own measurement, ValuesInfo and
 * ServiceContext, so the tests share no state and can run in any order.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>The meas setup settings tab and the global settings panel.</summary>
    public class MeasSetupTests
    {
        [Fact]
        public void Meas_setup_settings_offer_averaging_and_auto_couple()
        {
            // Value<T> looks a value up by key and casts it with as, so a value stored under that
            // key with another type reads as null. An empty ValuesInfo leaves every label at its
            // default.
            var vd = new MeasSetupSettingsViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext());
            Assert.Equal("AverageModeLong", vd.Value<EnumParamValue>("Average Mode").Label);
            var number = vd.Value<NumericParamValue>("Average Number");
            Assert.Equal("AverageHoldNumberPipe", number.Label);
            // With no label functions supplied, the average number has no label note function at
            // all.
            Assert.Null(number.LabelNoteFunc);
            Assert.NotNull(vd.Value<BooleanParamValue>("Average State"));
            Assert.Equal("AutoCouple", vd.Value<ActionValue>("Do Auto Couple Immediate Action").Label);
        }

        [Fact]
        public void Meas_setup_average_number_takes_the_label_the_measurement_gives()
        {
            var info = new ValuesInfo();
            // A LabelFuncs entry keyed by the value's name replaces its default label. An
            // ExcludeKeys entry takes the value out of Values altogether rather than hiding it.
            info.LabelFuncs.Add("Average Number", () => "Sweeps");
            info.ExcludeKeys.Add("Average Mode");
            var vd = new MeasSetupSettingsViewData(new EngineMeasurement("Test"), info, new ServiceContext());
            Assert.Equal("Sweeps", vd.Value<NumericParamValue>("Average Number").Label);
            Assert.DoesNotContain("Average Mode", vd.Values.Keys);
        }

        [Fact]
        public void Meas_setup_average_number_shows_the_hold_note_on_request()
        {
            var info = new ValuesInfo();
            // Only this key matters. The note function returns the key name
            // "AverageHoldTraceNote", not the "ignored" text this function gives, and the label
            // stays at its default.
            info.LabelFuncs.Add("AverageHoldTraceNote", () => "ignored");
            var vd = new MeasSetupSettingsViewData(new EngineMeasurement("Test"), info, new ServiceContext());
            var number = vd.Value<NumericParamValue>("Average Number");
            Assert.Equal("AverageHoldNumberPipe", number.Label);
            Assert.Equal("AverageHoldTraceNote", number.LabelNoteFunc());
        }

        [Fact]
        public void Global_panel_offers_global_center_frequency_and_restore()
        {
            var vd = new GlobalViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext());
            Assert.Equal("GlobalCenterFrequency", vd.Value<BooleanParamValue>("UseGlobalCF").Label);
            Assert.Equal("RestoreDefaults1", vd.Value<ActionValue>("RestoreDefaults").Label);
            // With an empty ValuesInfo and nothing set on the engine, neither the EMC standard
            // switch nor the band limit extension switch is offered.
            Assert.DoesNotContain("UseGlobalEMCStd", vd.Values.Keys);
            Assert.DoesNotContain("UseGlobalExtendBandLimit", vd.Values.Keys);
        }

        [Fact]
        public void Global_band_limit_extension_appears_only_where_supported()
        {
            var meas = new EngineMeasurement("Test");
            // This test sets the engine support flag and also a KeyMap entry that maps
            // UseGlobalEMCStd to itself. With both in place, the two keys missing in the previous
            // test appear.
            meas.Data()["GlobalBandLimitExtensionSupported"] = new BooleanParameter { Value = true };
            var info = new ValuesInfo();
            info.KeyMap.Add("UseGlobalEMCStd", "UseGlobalEMCStd");
            var vd = new GlobalViewData(meas, info, new ServiceContext());
            Assert.Contains("UseGlobalExtendBandLimit", vd.Values.Keys);
            Assert.Contains("UseGlobalEMCStd", vd.Values.Keys);
        }
    }
}
