/*
 * Checks the transmit power screens for GSM and CALDEMEX, and the rules that decide whether burst
 * width, its auto setting and the threshold level can be edited. Each rule test builds the screen
 * on a measurement it keeps, sets parameters in that measurement's data dictionary, calls the view
 * value's Modifier.Attach again, then reads IsReadOnly, DisabledMessage, Units or Parameter. Enum
 * values are taken from the screen's own EnumParamValue choices by their text, so the parameter
 * receives the same object the view data offers.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Transmit power (GSM and the CALDEMEX form): its settings and the rules of threshold and burst width.</summary>
    public class TxpTests
    {
        [Fact]
        public void Gsm_txp_screen_shows_gsm_frequency_method_threshold_and_hopping()
        {
            var vd = Screens.GsmTxp();

            Assert.Contains("ARFCN", Screens.Keys(vd.Frequency));
            // Choices.Of gives text, so this checks both method names and their order, threshold
            // level first.
            Assert.Equal(new[] { "ThresholdLevel", "BurstWidth" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "TXP_MeasMethod")));
            Assert.Equal(new[] { "Absolute", "Relative" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "TXP_ThresholdType")));
            Assert.Equal(new[] { "Log", "Power" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Average Type")));
            Assert.Contains("FreqHoppingOn", Screens.Keys(vd.MeasSetup));
            // GSM binds sweep time to the in-slot parameter; the CALDEMEX test expects
            // TXP_SweepTime under the same key.
            Assert.Equal("TXP_SweepTimeInSlot", Screens.Value<ParamValue>(vd.Sweep, "SweepTime").ParameterName);
            Assert.Equal("TXP_InfoBw", Screens.Value<ParamValue>(vd.BandWidth, "Rbw").ParameterName);
            Assert.Contains("Average Type", Screens.Keys(vd.MeasBar));
        }

        [Fact]
        public void Caldemex_txp_screen_has_the_same_setup_without_gsm_parts()
        {
            var vd = Screens.CaldemexTxp();

            Assert.Equal(new[] { "ThresholdLevel", "BurstWidth" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "TXP_MeasMethod")));
            // The CALDEMEX screen keeps the measurement method but omits frequency hopping and
            // ARFCN.
            Assert.DoesNotContain("FreqHoppingOn", Screens.Keys(vd.MeasSetup));
            Assert.DoesNotContain("ARFCN", Screens.Keys(vd.Frequency));
            Assert.Equal("TXP_SweepTime", Screens.Value<ParamValue>(vd.Sweep, "SweepTime").ParameterName);
        }

        [Fact]
        public void Burst_width_is_editable_only_for_the_burst_width_method_without_auto_detection()
        {
            var m = new EngineMeasurement("Test");
            var setup = Screens.GsmTxp(m).MeasSetup;
            var width = Screens.Value<ParamValue>(setup, "TXP_BurstWidth");
            var methods = Screens.Value<EnumParamValue>(setup, "TXP_MeasMethod").Values;
            var method = m.DataDictionary.SafeGet<IParameter>("TXP_MeasMethod");
            var auto = m.DataDictionary.SafeGet<IBooleanParameter>("TXP_BurstWidthAuto");

            // Single picks the one choice whose value prints as BurstWidth and assigns that value,
            // not the string, and throws if there is no such choice or more than one.
            method.Value = methods.Single(c => c.Value.ToString() == "BurstWidth").Value;
            auto.Value = false;
            // Attach runs after the parameters change so the modifier sees the new state; with
            // method BurstWidth and auto off, the width is editable.
            width.Modifier.Attach(width);
            Assert.False(width.IsReadOnly);

            // Turning auto detection on locks the width, and the message key is BurstWidthMessage.
            auto.Value = true;
            width.Modifier.Attach(width);
            Assert.True(width.IsReadOnly);
            Assert.Equal("BurstWidthMessage", width.DisabledMessage);

            // Under ThresholdLevel the width stays locked even with auto off, and the message key
            // changes to BurstWidthAutoDetectionMessage.
            method.Value = methods.Single(c => c.Value.ToString() == "ThresholdLevel").Value;
            auto.Value = false;
            width.Modifier.Attach(width);
            Assert.True(width.IsReadOnly);
            Assert.Equal("BurstWidthAutoDetectionMessage", width.DisabledMessage);
        }

        [Fact]
        public void Burst_width_auto_is_locked_unless_the_method_is_burst_width()
        {
            var m = new EngineMeasurement("Test");
            var setup = Screens.GsmTxp(m).MeasSetup;
            var auto = Screens.Value<ParamValue>(setup, "TXP_BurstWidthAuto");
            var methods = Screens.Value<EnumParamValue>(setup, "TXP_MeasMethod").Values;
            var method = m.DataDictionary.SafeGet<IParameter>("TXP_MeasMethod");

            // Only the method is changed here; the auto value itself is left as the measurement
            // holds it.
            method.Value = methods.Single(c => c.Value.ToString() == "ThresholdLevel").Value;
            auto.Modifier.Attach(auto);
            Assert.True(auto.IsReadOnly);
            method.Value = methods.Single(c => c.Value.ToString() == "BurstWidth").Value;
            auto.Modifier.Attach(auto);
            Assert.False(auto.IsReadOnly);
        }

        [Fact]
        public void Threshold_level_edits_dbm_when_absolute_and_db_when_relative()
        {
            var m = new EngineMeasurement("Test");
            var setup = Screens.GsmTxp(m).MeasSetup;
            var level = Screens.Value<ParamValue>(setup, "TXP_ThresholdLevel");
            var types = Screens.Value<EnumParamValue>(setup, "TXP_ThresholdType").Values;
            var type = m.DataDictionary.SafeGet<IEnumParameter>("TXP_ThresholdType");

            // Absolute threshold: Assert.Same requires the exact DbmOnlyUnits instance, and the
            // value is rebound to the absolute input buffer parameter.
            type.Value = types.Single(c => c.Value.ToString() == "Absolute").Value;
            level.Modifier.Attach(level);
            Assert.Same(UnitTerminations.DbmOnlyUnits, level.Units);
            Assert.Equal("TXP_AbsAmpThresholdInputBuffer", ((IParameter)level.Parameter).Key);

            // Relative threshold swaps in DbUnits and rebinds the same view value to the relative
            // input buffer parameter.
            type.Value = types.Single(c => c.Value.ToString() == "Relative").Value;
            level.Modifier.Attach(level);
            Assert.Same(UnitTerminations.DbUnits, level.Units);
            Assert.Equal("TXP_RelAmpThresholdInputBuffer", ((IParameter)level.Parameter).Key);
        }
    }
}
