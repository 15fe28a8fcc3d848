/*
 * Builds the data for the settings summary strip and checks, one annotation at a time, the label
 * and text it derives from the measurement's data dictionary, the key map and the platform
 * database. Each test seeds an engine measurement, usually through RfInput, and wraps it with
 * MeasBar. It then reads annotations by key through the SetupData helpers. Several tests change a
 * parameter after building and read the same annotation again, which shows the text is worked out
 * on each read. Visibility is checked after the value's modifier is attached again.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using static SetupData;

    /// <summary>The meas bar: the settings summary strip every measurement builds from its data.</summary>
    public class MeasBarTests
    {
        /// <summary>
        /// Starts from an RF input on the first RF port. Each extra pair is then written through
        /// the dictionary indexer, so an extra with a key already present replaces that entry
        /// instead of adding a second one.
        /// </summary>
        private static EngineMeasurement RfInput(params (string, object)[] more)
        {
            var meas = Meas(
                ("Input Port", Enum(SignalInput.RF)),
                ("RF Signal Input", Enum(RFSignalInput.RF)),
                ("RF Input Port", Enum(RfInputPort.RF1)));
            foreach (var (key, value) in more) Data(meas)[key] = value;
            return meas;
        }

        /// <summary>
        /// Without an info, maps the "CenterFrequency" view key to the "Center Frequency"
        /// parameter. The first test relies on this for its plain center frequency entry.
        /// </summary>
        private static MeasBarViewData MeasBar(EngineMeasurement meas, ValuesInfo info = null) =>
            new MeasBarViewData(meas, info ?? Info(("CenterFrequency", "Center Frequency")), new ServiceContext());

        [Fact]
        public void Meas_bar_shows_the_input_and_center_frequency_annotations()
        {
            var meas = RfInput(("Center Frequency", new FrequencyParameter { Value = 1e9 }));

            var bar = MeasBar(meas);

            var input = Get(bar, MeasBarViewData.InputAnnotationKey);
            Assert.Equal(SoftpanelResources.Methods.AnnotBar_Input(), input.Label);
            Assert.Equal((string)SoftpanelResources.AnnotBar_RF, input.Value);
            var center = Get(bar, MeasBarViewData.CenterFrequencyAnnotationKey);
            Assert.Equal(SoftpanelResources.Methods.CenterFreq(), center.Label);
            // 1e9 Hz comes back as the full digit string "1000000000", with no unit or scaling
            // applied.
            Assert.Equal("1000000000", center.Value);
            // The key-map entry yields a separate value besides the center frequency annotation.
            // It is labelled with CenterFrequency, not the shorter CenterFreq of the annotation.
            Assert.Equal(SoftpanelResources.Methods.CenterFrequency(), Get(bar, "CenterFrequency").Label);
        }

        [Fact]
        public void Input_annotation_follows_the_port_and_the_preselector()
        {
            var meas = RfInput(("EMIPreselectorState", Bool(true)));
            ((EnumParameter)meas.DataDictionary["RF Input Port"]).Value = RfInputPort.RF2;

            var bar = MeasBar(meas);

            // With the preselector on, port RF2 yields the combined port-and-preselector text.
            Assert.Equal((string)SoftpanelResources.AnnotBar_RF2Presel, ValueOf(bar, MeasBarViewData.InputAnnotationKey));
            ((EnumParameter)meas.DataDictionary["RF Input Port"]).Value = RfInputPort.RFIO1;
            // The same bar, read again after switching to RFIO1, gives the plain port text even
            // though the preselector entry is still true.
            Assert.Equal((string)SoftpanelResources.AnnotBar_RFIO1, ValueOf(bar, MeasBarViewData.InputAnnotationKey));
        }

        [Fact]
        public void Input_annotation_names_the_baseband_channel_and_falls_back_to_iq()
        {
            var meas = RfInput(("BBIQ SignalInput", Enum(BbiqSignalInput.I)));
            ((EnumParameter)meas.DataDictionary["Input Port"]).Value = SignalInput.Bbiq;

            var bar = MeasBar(meas);
            Assert.Equal((string)SoftpanelResources.AnnotBar_IOnly, ValueOf(bar, MeasBarViewData.InputAnnotationKey));

            // Clearing the channel entry and building a new bar falls back to the combined I/Q
            // text.
            Data(meas)["BBIQ SignalInput"] = null;
            var withoutIq = MeasBar(meas);
            Assert.Equal((string)SoftpanelResources.IQ, ValueOf(withoutIq, MeasBarViewData.InputAnnotationKey));
        }

        [Fact]
        public void No_input_annotation_without_an_input_port()
        {
            var bar = MeasBar(Meas());

            // An empty measurement from Meas carries no input port, so the annotation is left out
            // of Values entirely and not shown blank.
            Assert.False(bar.Values.ContainsKey(MeasBarViewData.InputAnnotationKey));
        }

        [Fact]
        public void Coupling_annotation_shows_dc_or_ac_on_rf_and_nothing_for_other_inputs()
        {
            var meas = RfInput(("Input Coupling", Enum(InputCoupling.DC)));

            var bar = MeasBar(meas);

            var coupling = Get(bar, MeasBarViewData.CouplingAnnotationKey);
            Assert.Equal((string)SoftpanelResources.AnnotBar_DC, coupling.Value);
            ((EnumParameter)meas.DataDictionary["Input Coupling"]).Value = InputCoupling.AC;
            // The annotation object fetched before the change reports AC without the bar being
            // rebuilt.
            Assert.Equal((string)SoftpanelResources.AnnotBar_AC, coupling.Value);
            ((EnumParameter)meas.DataDictionary["Input Port"]).Value = SignalInput.ExtMixer;
            // An external mixer input leaves the coupling text empty while the key stays present.
            Assert.Equal(string.Empty, coupling.Value);
        }

        [Fact]
        public void Atten_annotation_shows_total_and_electronic_attenuation()
        {
            var meas = RfInput(
                ("TotalAtten", new RelativeAmplitudeParameter { Value = 20 }),
                ("Electrical Atten", new RelativeAmplitudeParameter { Value = 6 }),
                ("Electrical Atten State", Bool(true)));
            // The attenuation annotation needs this platform flag; without it no attenuation
            // annotation is made.
            Pdb(meas)["AttenAvailable"] = true;

            var bar = MeasBar(meas);

            var atten = Get(bar, MeasBarViewData.AttenAnnotationKey);
            // A total of 20 with the electronic stage on at 6 gives "20 dB (e6)". Turning the
            // electronic state off drops the suffix to "20 dB".
            Assert.Equal("20 dB (e6)", atten.Value);
            Assert.Equal(SoftpanelResources.Methods.AnnotBar_Atten(), atten.Label);
            ((BooleanParameter)meas.DataDictionary["Electrical Atten State"]).Value = false;
            Assert.Equal("20 dB", atten.Value);
        }

        [Fact]
        public void Atten_annotation_is_marked_manual_when_mechanical_auto_is_off()
        {
            var meas = RfInput(
                ("TotalAtten", new RelativeAmplitudeParameter { Value = 10 }),
                ("Electrical Atten", new RelativeAmplitudeParameter { Value = 0 }),
                ("Electrical Atten State", Bool(false)),
                ("Mechanical Atten Auto", Bool(false)));
            Pdb(meas)["AttenAvailable"] = true;
            // The extra key-map entry links the view to the mechanical auto parameter, which is
            // set false here.
            var info = Info(("CenterFrequency", "Center Frequency"), ("MechanicalAttenAuto", "Mechanical Atten Auto"));

            var atten = Get(MeasBar(meas, info), MeasBarViewData.AttenAnnotationKey);

            Assert.Equal("10 dB", atten.Value);
            // With mechanical auto off, the label switches to the hash variant. The value stays
            // "10 dB", and the electronic stage being off adds no suffix.
            Assert.Equal(SoftpanelResources.Methods.AnnotBar_AttenHash(), atten.Label);
        }

        [Fact]
        public void No_atten_annotation_when_the_platform_has_no_attenuator()
        {
            var meas = RfInput(("TotalAtten", new RelativeAmplitudeParameter { Value = 10 }));

            // AttenAvailable is never written to the platform database here, so no attenuation
            // annotation exists even with a total attenuation set.
            Assert.False(MeasBar(meas).Values.ContainsKey(MeasBarViewData.AttenAnnotationKey));
        }

        [Fact]
        public void Ext_gain_annotation_shows_the_gain_of_the_radio_device_and_hides_at_zero()
        {
            var meas = RfInput(
                ("Radio Device", new EnumParameter<RadioDevice> { Value = RadioDevice.MS }),
                ("ExtGainMsDb", new RelativeAmplitudeParameter { Value = -3 }),
                ("ExtGainBtsDb", new RelativeAmplitudeParameter { Value = 5 }));
            var info = Info(("CenterFrequency", "Center Frequency"));
            // This misc flag turns on the external gain annotation, which picks the gain parameter
            // matching the radio device.
            info.MiscItems.Add(MeasBarViewData.UsingExtGainBtsMs, true);

            var gain = (ResultValueEx)Get(MeasBar(meas, info), MeasBarViewData.ExtGainAnnotationKey);

            // Radio device MS selects ExtGainMsDb (-3). Switching to BTS gives ExtGainBtsDb (5) on
            // the next read, with no rebuild.
            Assert.Equal("-3", gain.Value);
            ((EnumParameter<RadioDevice>)meas.DataDictionary["Radio Device"]).Value = RadioDevice.BTS;
            Assert.Equal("5", gain.Value);
            ((RelativeAmplitudeParameter)meas.DataDictionary["ExtGainBtsDb"]).Value = 0;
            // The zero gain is checked after the modifier runs again: the text is empty and the
            // annotation hidden.
            Attach(gain, gain.Modifier);
            Assert.Equal(string.Empty, gain.Value);
            Assert.False(gain.IsVisible);
        }

        [Fact]
        public void Trigger_delay_annotation_follows_the_delay_of_the_selected_source()
        {
            // Only the External1 delay and its state are seeded. The TriggerSource entry cast
            // below already exists in the engine measurement's own data.
            var meas = RfInput(
                ("External1 Trigger Delay", new TimeParameter { Value = 0.002 }),
                ("External1 Trigger Delay State", Bool(true)));
            ((EnumParameter)meas.DataDictionary["TriggerSource"]).Value = TriggerSource.External1;

            var delay = (ResultValueEx)Get(MeasBar(meas), MeasBarViewData.TrigDelayAnnotationKey);
            // Attaching runs the modifier against the current source and delay state before
            // visibility is read.
            Attach(delay, delay.Modifier);

            // A delay of 0.002 s is shown as plain seconds text.
            Assert.Equal("0.002", delay.Value);
            Assert.True(delay.IsVisible);
            ((EnumParameter)meas.DataDictionary["TriggerSource"]).Value = TriggerSource.Internal;
            Attach(delay, delay.Modifier);
            // With the internal source selected, the External1 delay no longer applies. After
            // reattaching, the text is empty and the annotation hidden.
            Assert.Equal(string.Empty, delay.Value);
            Assert.False(delay.IsVisible);
        }

        [Fact]
        public void Mixer_bias_and_source_annotations_stay_out_while_unlicensed()
        {
            var meas = RfInput(
                ("ExtMixBias", new DoubleParameter { Value = -1 }),
                ("ExtMixBiasState", Bool(true)),
                ("SourceState", Enum(SourceMode.On)));

            // Bias, bias state and source mode are all set, but nothing else in the test data
            // switches these annotations on.
            var bar = MeasBar(meas);

            Assert.False(bar.Values.ContainsKey(MeasBarViewData.MixerBiasAnnotationKey));
            // Neither the bias annotation key nor an entry keyed by the raw bias parameter name
            // appears.
            Assert.False(bar.Values.ContainsKey("ExtMixBias"));
            Assert.False(bar.Values.ContainsKey(MeasBarViewData.SourceAnnotationKey));
        }
    }
}
