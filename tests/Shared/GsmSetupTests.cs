/*
 * Constructs the GSM modulation scheme tab and the GSM meas bar view data over a test measurement.
 * Tests set engine parameters such as burst type, radio device and burst sync, then assert the
 * label and text each value shows. Meas bar values are read after the parameter changes, and one
 * test rereads the same value after a second change without rebuilding the view data. The burst
 * sync annotation exists only when the ValuesInfo passed in marks it visible.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>GSM/EDGE shared setup: modulation scheme tab and the GSM meas bar annotations.</summary>
    public class GsmSetupTests
    {
        [Fact]
        public void Mod_scheme_tab_offers_the_normal_burst_schemes()
        {
            var vd = new GsmMeasSetupModSchemeViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext());
            var scheme = vd.Value<EnumParamValue>("ModScheme");
            Assert.Equal("NormalBurstNb", scheme.Label);
            // Five schemes in this order, starting with Auto.
            Assert.Equal(new object[] { GsmModSchemeType.Auto, GsmModSchemeType.Msk, GsmModSchemeType.Aqpsk, GsmModSchemeType.Eight_Psk, GsmModSchemeType.Sixteen_Qam },
                scheme.Values.Select(m => m.Value).ToArray());
            Assert.True(scheme.IsVisible);
        }

        [Fact]
        public void Mod_scheme_hsr_and_aqpsk_controls_stay_hidden_without_the_edge_licence()
        {
            var vd = new GsmMeasSetupModSchemeViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext());
            // The test measurement carries no EDGE licence, so the HSR scheme, the AQPSK SCPIR and
            // the HSR burst label are all hidden.
            Assert.False(vd.Value<EnumParamValue>("ModSchemeHsr").IsVisible);
            Assert.False(vd.Value<NumericParamValue>("AqpskScpir").IsVisible);
            Assert.False(vd.Value<LocalLabel>("HighSymbolRateHsrBurstHb").IsVisible);
        }

        [Fact]
        public void Meas_bar_names_the_burst_type()
        {
            var meas = new EngineMeasurement("Test");
            var vd = new GsmMeasBarViewData(meas, new ValuesInfo(), new ServiceContext());
            meas.Data().SafeGet<IEnumParameter>("BurstType").Value = GsmBurstType.Mixed;
            var burst = vd.Value<ResultValueEx>(GsmMeasBarViewData.GsmBurstTypeAnnotationKey);
            Assert.Equal("Burst", burst.Label);
            // The annotation shows the resource key for the mixed burst type.
            Assert.Equal("GsmBurstTypeMixedMeasBar", burst.Value);
        }

        [Fact]
        public void Meas_bar_puts_the_bts_type_before_a_bts_device_only()
        {
            var meas = new EngineMeasurement("Test");
            var data = meas.Data();
            var vd = new GsmMeasBarViewData(meas, new ValuesInfo(), new ServiceContext());
            data.SafeGet<IEnumParameter>("Radio Device").Value = Agilent.SA.Types.RadioDevice.BTS;
            // With a BTS device, the BTS type prefixes the device and the band follows after a
            // comma.
            data.SafeGet<IEnumParameter>("BTSType").Value = "Micro";
            data.SafeGet<IEnumParameter>("RadioBand").Value = "PGSM";
            var radio = vd.Value<ResultValueEx>(GsmMeasBarViewData.GsmRadioStandardBandAnnotationKey);
            Assert.Equal("Micro BTS, PGSM", radio.Value);

            data.SafeGet<IEnumParameter>("Radio Device").Value = Agilent.SA.Types.RadioDevice.MS;
            // For an MS the BTS type is dropped even though BTSType is still set.
            Assert.Equal("MS, PGSM", radio.Value);
        }

        [Fact]
        public void Meas_bar_adds_burst_sync_only_when_asked()
        {
            // Without a VisibleState entry, the burst sync key is not added.
            Assert.DoesNotContain(GsmMeasBarViewData.GsmBurstSyncAnnotationKey,
                new GsmMeasBarViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).Values.Keys);

            var info = new ValuesInfo();
            // Marking the key visible before construction is what adds the annotation.
            info.VisibleState.Add(GsmMeasBarViewData.GsmBurstSyncAnnotationKey, true);
            var meas = new EngineMeasurement("Test");
            var vd = new GsmMeasBarViewData(meas, info, new ServiceContext());
            meas.Data().SafeGet<IEnumParameter>("Burst Sync").Value = GsmBurstSyncType.Tsc;
            Assert.Equal("GsmBurstTSC", vd.Value<ResultValueEx>(GsmMeasBarViewData.GsmBurstSyncAnnotationKey).Value);
        }
    }
}
