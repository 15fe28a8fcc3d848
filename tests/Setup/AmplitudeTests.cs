/*
 * Checks the amplitude panel's view data built from a test measurement: which values appear under
 * which keys and labels, and how modifiers change visibility and read-only state as engine
 * parameters change. Each test fills a measurement and a key map through the shared setup helpers,
 * builds the view data and reads values by key. Tests of a dynamic rule run the value's modifier
 * through Attach, change a parameter, then run Attach again so the asserted state reflects the new
 * value. Hardware flags go into the platform database table, and a new view data is built after
 * each flag change rather than reusing the old one.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Utils;
    using Xunit;
    using static SetupData;

    /// <summary>The amplitude panel: Y scale, attenuation, range and signal path as the amplitude view data builds them.</summary>
    public class AmplitudeTests
    {
        /// <summary>The engine's supported-inputs parameter of an instrument with a baseband I/Q input.</summary>
        private sealed class WithBbiq : SupportedInputParameter
        {
            /// <summary>
            /// Only the BBIQ support flag is overridden, so an instance put under SupportedInputs
            /// makes the measurement report a baseband I/Q input.
            /// </summary>
            public override bool SupportsBBIQ => true;
        }

        /// <summary>
        /// Key map for the amplitude panel: ReferenceLevel bound to the "Ref Level" parameter, plus
        /// the default entries AmplitudePanelUtils adds.
        /// </summary>
        private static ValuesInfo GpsaInfo(EngineMeasurement meas)
        {
            var info = Info(("ReferenceLevel", "Ref Level"));
            // The defaults are added with this measurement's own data dictionary, so the map is
            // built per measurement rather than shared between tests.
            AmplitudePanelUtils.AddDefaultKeyMapGpsa(info, meas.DataDictionary);
            return info;
        }

        /// <summary>
        /// Builds the attenuation tab alone with a fresh service context, so attenuation rules can
        /// be checked without the rest of the amplitude panel.
        /// </summary>
        private static AttenuationViewData Atten(EngineMeasurement meas, ValuesInfo info) =>
            new AttenuationViewData(meas, info, new ServiceContext());

        /// <summary>
        /// Ref Level -10 is shown under ReferenceLevel in the Y scale with the RefValue label.
        /// Without BBIQ support Range stays null, while Attenuation and SignalPath are built and
        /// PowerRange is null.
        /// </summary>
        [Fact]
        public void Amplitude_panel_shows_ref_level_attenuation_and_max_mixer_rule()
        {
            var meas = Meas(("Ref Level", new AmplitudeParameter { Value = -10 }));

            var amplitude = new AmplitudeViewData(meas, GpsaInfo(meas), new ServiceContext());

            // YScale is cast to the framework ViewData so the shared Get helper can look the key
            // up.
            var refLevel = Get((Keysight.XFramework.ViewData)amplitude.YScale, "ReferenceLevel");
            Assert.Equal(Text(SoftpanelResources.Methods.RefValue), refLevel.Label);
            Assert.Equal(-10.0, (double)refLevel.Value);
            Assert.NotNull(amplitude.Attenuation);
            Assert.Null(amplitude.PowerRange);
            Assert.Equal(Text(SoftpanelResources.Methods.MechanicalAttenuation), Get(amplitude.Attenuation, "MechanicalAtten").Label);
            Assert.True(amplitude.Attenuation.Values.ContainsKey("MechanicalAttenAuto"));
            // Exactly three rule choices in this order; adding, dropping or reordering a member
            // breaks this comparison.
            Assert.Equal(new object[] { MaxMixerLevelRule.Normal, MaxMixerLevelRule.TOI, MaxMixerLevelRule.Compression },
                Choices(amplitude.Attenuation, "MaxMixerLevelRule"));
            Assert.Null(amplitude.Range);
            Assert.NotNull(amplitude.SignalPath);
        }

        /// <summary>
        /// The only change from the first test is SupportedInputs reporting BBIQ, and that alone
        /// brings in the Range tab.
        /// </summary>
        [Fact]
        public void Range_tab_comes_only_with_a_baseband_iq_input()
        {
            var meas = Meas();
            // Set before the amplitude view data is built, and Range is checked right after
            // construction.
            Data(meas)["SupportedInputs"] = new WithBbiq();

            var amplitude = new AmplitudeViewData(meas, GpsaInfo(meas), new ServiceContext());

            Assert.NotNull(amplitude.Range);
        }

        [Fact]
        public void A_signal_path_handed_over_is_reused()
        {
            var meas = Meas();
            var info = GpsaInfo(meas);
            var signalPath = new SignalPathViewData(meas, info, new ServiceContext());
            // Handing a signal path through MiscItems under AmplitudeSignalPathViewData makes the
            // amplitude view data use that instance; Assert.Same checks identity, not equality.
            info.MiscItems.Add(AmplitudeViewData.AmplitudeSignalPathViewData, signalPath);

            Assert.Same(signalPath, new AmplitudeViewData(meas, info, new ServiceContext()).SignalPath);
        }

        [Fact]
        public void Preselector_center_and_adjust_come_only_with_preselector_hardware()
        {
            var meas = Meas();
            // Without PreselHwExists in the platform database, the signal path has no
            // PreselectorCenter key.
            Assert.False(new SignalPathViewData(meas, GpsaInfo(meas), new ServiceContext()).Values.ContainsKey("PreselectorCenter"));

            // The flag is set after the first check, and a new signal path is built to see it; the
            // first instance is not checked again.
            Pdb(meas)["PreselHwExists"] = true;
            var path = new SignalPathViewData(meas, GpsaInfo(meas), new ServiceContext());

            Assert.Equal(Text(SoftpanelResources.Methods.PreselCenter), Get(path, "PreselectorCenter").Label);
            Assert.True(path.Values.ContainsKey("PreselectorAdjust"));
        }

        [Fact]
        public void Ref_level_takes_the_measurement_label()
        {
            var meas = Meas(("Ref Level", new AmplitudeParameter()));
            var info = Info(("ReferenceLevel", "Ref Level"));
            // A LabelFuncs entry overrides the key's label: RefLevel here instead of the RefValue
            // label seen in the first test.
            info.LabelFuncs.Add("ReferenceLevel", SoftpanelResources.Methods.RefLevel);

            var yScale = new AmplitudeYScaleViewData(meas, info, new ServiceContext());

            Assert.Equal(Text(SoftpanelResources.Methods.RefLevel), Get(yScale, "ReferenceLevel").Label);
        }

        [Fact]
        public void Attenuation_panel_is_empty_without_a_key_map()
        {
            // An empty ValuesInfo maps no keys, so the attenuation view data holds no values at
            // all, not even the ones the default key map brings in.
            Assert.Empty(Atten(Meas(), new ValuesInfo()).Values);
        }

        [Fact]
        public void Single_attenuator_platform_labels_plain_attenuation()
        {
            var meas = Meas();
            // With SingleAttenuator set, MechanicalAtten takes the SingleAttenuation label instead
            // of MechanicalAttenuation.
            Pdb(meas)["SingleAttenuator"] = true;

            var atten = Atten(meas, GpsaInfo(meas));

            Assert.Equal(Text(SoftpanelResources.Methods.SingleAttenuation), Get(atten, "MechanicalAtten").Label);
        }

        [Fact]
        public void Mechanical_auto_hides_while_the_electronic_attenuator_is_on()
        {
            // The electronic attenuator starts off, so the mechanical auto switch is visible after
            // the first attach.
            var meas = Meas(("Electrical Atten State", Bool(false)));

            var auto = (ParamValue)Get(Atten(meas, GpsaInfo(meas)), "MechanicalAttenAuto");
            // Attach runs the value's modifier the way the host does; IsVisible is read only after
            // it has run.
            Attach(auto, auto.Modifier);
            Assert.True(auto.IsVisible);

            ((BooleanParameter)meas.DataDictionary["Electrical Atten State"]).Value = true;
            // After the state flips to true, attaching the same value object again reports it
            // hidden.
            Attach(auto, auto.Modifier);
            Assert.False(auto.IsVisible);
        }

        [Fact]
        public void Electronic_attenuator_shows_only_on_two_attenuator_platforms_that_have_one()
        {
            var meas = Meas();
            // A fresh measurement has no ElectricalAtten key.
            Assert.False(Atten(meas, GpsaInfo(meas)).Values.ContainsKey("ElectricalAtten"));

            // The Electrical Atten platform flag brings in both the attenuation value and its
            // ElectricalAttenState switch.
            Pdb(meas)["Electrical Atten"] = true;
            var atten = Atten(meas, GpsaInfo(meas));
            Assert.Equal(Text(SoftpanelResources.Methods.ElectricalAttenuation), Get(atten, "ElectricalAtten").Label);
            Assert.True(atten.Values.ContainsKey("ElectricalAttenState"));

            // With SingleAttenuator also set, the electronic attenuator is gone again even though
            // its hardware flag is still true.
            Pdb(meas)["SingleAttenuator"] = true;
            Assert.False(Atten(meas, GpsaInfo(meas)).Values.ContainsKey("ElectricalAtten"));
        }

        [Fact]
        public void Mechanical_attenuation_is_read_only_on_the_baseband_iq_input()
        {
            // The port starts at RF with BBIQ supported, so mechanical attenuation is editable.
            // Switching the port to BBIQ and attaching again makes it read-only, because both
            // support and the selected port are needed, as BbiqActive shows below.
            var meas = Meas(("Input Port", Enum(SignalInput.RF)));
            Data(meas)["SupportedInputs"] = new WithBbiq();

            var mech = (ParamValue)Get(Atten(meas, GpsaInfo(meas)), "MechanicalAtten");
            Attach(mech, mech.Modifier);
            Assert.False(mech.IsReadOnly);

            ((EnumParameter)meas.DataDictionary["Input Port"]).Value = SignalInput.BBIQ;
            Attach(mech, mech.Modifier);
            Assert.True(mech.IsReadOnly);
        }

        [Fact]
        public void Attenuation_and_preamp_scan_follow_the_current_scan_range()
        {
            // Scan ranges count from one: range 3 selects element 2, the last of the three-element
            // attenuation and preamp scan arrays.
            var range = new IntParameter { Value = 1 };
            var meas = Meas(("Current Scan Range", range), ("Atten Scan", new RelativeAmplitudeParameterArray { Size = 3 }),
                ("Preamp Scan", new BooleanParameterArray { Size = 3 }));
            // A PreampMaxFreq entry is in the platform database before
            // AddInternalPreampButtonsIfNecessary runs, and that call is expected to add
            // InternalPreampScan.
            Pdb(meas)["PreampMaxFreq"] = 3.6e9;
            var info = Info(("Current Scan Range", "Current Scan Range"), ("AttenScan", "Atten Scan"), ("InternalPreampScan", "Preamp Scan"));

            var atten = Atten(meas, info);
            AmplitudePanelUtils.AddInternalPreampButtonsIfNecessary(atten, meas.DataDictionary, info);
            var scan = (ParamValue)Get(atten, "AttenScan");
            var preamp = (ParamValue)Get(atten, "InternalPreampScan");
            // The range changes after the values are built; ActiveIndex is read only after each
            // modifier is attached again.
            range.Value = 3;
            Attach(scan, scan.Modifier);
            Attach(preamp, preamp.Modifier);

            Assert.Equal(2, scan.ActiveIndex);
            Assert.Equal(2, preamp.ActiveIndex);
        }

        [Fact]
        public void Baseband_iq_counts_as_active_only_when_the_instrument_supports_it()
        {
            var port = Enum(SignalInput.BBIQ);

            // True only when the supported-inputs parameter reports BBIQ and the port is BBIQ. A
            // plain SupportedInputParameter or an RF port gives false.
            Assert.True(HardwareAvailabilityUtils.BbiqActive(new WithBbiq(), port));
            Assert.False(HardwareAvailabilityUtils.BbiqActive(new SupportedInputParameter(), port));
            Assert.False(HardwareAvailabilityUtils.BbiqActive(new WithBbiq(), Enum(SignalInput.RF)));
        }

        [Fact]
        public void Q_range_follows_i_while_q_same_as_i_is_on_and_range_auto_reads_the_shadow()
        {
            var sameAsI = new OnOffParameter { Value = OnOffValue.Off };
            var shadow = new OnOffParameter { Value = OnOffValue.On };
            var meas = Meas(("Input Port", Enum(SignalInput.BBIQ)), ("BBIQ Range Auto Supported", Bool(false)), ("BBIQ Range Auto Shadow", shadow),
                ("BBIQ Q Range", Enum(BbiqGainRange.Bbiq0dB)), ("BBIQ Range QSameAsI", sameAsI));
            Data(meas)["SupportedInputs"] = new WithBbiq();
            var info = Info(("QRange", "BBIQ Q Range"), ("QSameAsI", "BBIQ Range QSameAsI"));

            var qRange = AmplitudeViewValueUtil.AddQRange(meas.DataDictionary, info);
            Attach<ParamValue>(qRange, qRange.Modifier);
            Assert.False(qRange.IsReadOnly);
            sameAsI.Value = OnOffValue.On;
            Attach<ParamValue>(qRange, qRange.Modifier);
            Assert.True(qRange.IsReadOnly);

            // QSameAsI is read straight after it is built, without an attach, while the shadow is
            // on and range auto is not supported. After the shadow turns off and the modifier
            // runs, it becomes read-only.
            var qSame = AmplitudeViewValueUtil.AddQSameAsI(meas.DataDictionary, info);
            Assert.False(qSame.IsReadOnly);
            shadow.Value = OnOffValue.Off;
            Attach<ParamValue>(qSame, qSame.Modifier);
            Assert.True(qSame.IsReadOnly);
        }

        [Fact]
        public void Preselector_is_editable_in_band_zero_unless_band_locked()
        {
            var bandZero = Bool(true);

            // Traced by position: first argument true with a second argument of 0 gives read-only,
            // and of 1 gives editable; first false with the third true gives read-only.
            Assert.True(AmplitudePanelUtils.IsPreselReadonly(bandZero, new IntParameter { Value = 0 }, null, null, null));
            Assert.False(AmplitudePanelUtils.IsPreselReadonly(bandZero, new IntParameter { Value = 1 }, null, null, null));
            Assert.True(AmplitudePanelUtils.IsPreselReadonly(Bool(false), null, Bool(true), null, null));
        }

        [Fact]
        public void Locked_preselector_is_freed_by_a_bypass_path_or_the_spectrogram()
        {
            // All five null gives editable. A FullBypass path counts only while its parameter is
            // enabled: enabled gives read-only, and disabled gives editable unless the fifth
            // argument is true.
            Assert.False(AmplitudePanelUtils.IsPreselReadonly(null, null, null, null, null));

            var bypass = Enum(MicrowavePathEnum.FullBypass);
            bypass.Enabled = true;
            Assert.True(AmplitudePanelUtils.IsPreselReadonly(null, null, null, bypass, null));
            bypass.Enabled = false;
            Assert.False(AmplitudePanelUtils.IsPreselReadonly(null, null, null, bypass, null));
            Assert.True(AmplitudePanelUtils.IsPreselReadonly(null, null, null, bypass, Bool(true)));
        }

        [Fact]
        public void Electronic_and_pre_adjust_visibility_follow_the_attenuator_hardware()
        {
            var meas = Meas();
            // A fresh platform database hides pre-adjust attenuation. SingleAttenuator shows it
            // and also hides the electronic attenuator.
            Assert.False(HardwareAvailabilityUtils.IsPreAdjustAttenVisible(meas.DataDictionary));

            Pdb(meas)["SingleAttenuator"] = true;
            Assert.True(HardwareAvailabilityUtils.IsPreAdjustAttenVisible(meas.DataDictionary));
            Assert.False(HardwareAvailabilityUtils.IsElecAttenVisible(meas.DataDictionary));

            // With SingleAttenuator still set, a MechAttenStepSize of 2.0 makes the mechanical
            // step control visible.
            Pdb(meas)["MechAttenStepSize"] = 2.0;
            Assert.True(HardwareAvailabilityUtils.IsMechAttenStepVisible(meas.DataDictionary));
        }
    }
}
