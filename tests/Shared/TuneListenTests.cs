/*
 * Checks the tune and listen view data and the record/playback view data, both built on an engine
 * measurement. Tune and listen offers values only when false is passed as its fourth argument, and
 * adds a channel bandwidth value only for a key present in the engine data. Record/playback is
 * read after GetInitialized.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Tune and listen settings, and pulse record/playback settings.</summary>
    public class TuneListenTests
    {
        [Fact]
        public void Tune_listen_without_the_check_offers_demod_type_and_deemphasis()
        {
            // Passing false yields demod type and deemphasis, while the constructor without that
            // argument, in the next test, yields no values.
            var vd = new TuneListenViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext(), false);
            Assert.Equal("DemodType", vd.Value<EnumParamValue>("DemodType").Label);
            Assert.NotNull(vd.Value<EnumParamValue>("Deemphasis"));
        }

        [Fact]
        public void Tune_listen_is_empty_while_the_demod_option_is_absent()
        {
            var vd = new TuneListenViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext());
            Assert.Empty(vd.Values.Keys);
        }

        [Fact]
        public void Tune_listen_adds_a_channel_bandwidth_only_where_the_engine_has_it()
        {
            var meas = new EngineMeasurement("Test");
            // Only FMChannelBW exists in the engine data, so no AM bandwidth value is created.
            meas.Data()["FMChannelBW"] = new Keysight.SA.Data.DoubleParameter();
            var vd = new TuneListenViewData(meas, new ValuesInfo(), new ServiceContext(), false);
            Assert.Contains("FMChannelBW", vd.Values.Keys);
            Assert.DoesNotContain("AMChannelBW", vd.Values.Keys);
        }

        [Fact]
        public void Record_playback_offers_record_length_and_step_actions()
        {
            var vd = (Keysight.XFramework.ViewData)new RecordAndPlaybackViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();
            // Record length and segment count take the labels RecordTime and GateEventsLimit.
            Assert.Equal("RecordTime", vd.Value<NumericParamValue>("RecordLength").Label);
            Assert.Equal("GateEventsLimit", vd.Value<NumericParamValue>("SegmentCount").Label);
            Assert.NotNull(vd.Value<ActionValue>("StepForward"));
        }
    }
}
