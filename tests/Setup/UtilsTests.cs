/*
 * Exercises the static setup helpers the panels call. Each test builds a measurement's data
 * dictionary with the shared setup helpers, calls one helper and asserts on the value, label or
 * flag it produces. When a test changes a parameter after the first check, it attaches the value's
 * modifier again before the next assertion, so the new state is read through the modifier. The FFT
 * width tests feed the platform database's width list. The LTE and preamp tests swap the
 * dictionary's parent or its platform database entry to pick the branch under test.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Utils;
    using Xunit;
    using static SetupData;

    /// <summary>The setup utilities of src/Utils the panels rest on: sweep, meas bar, RBW annotation and hardware checks.</summary>
    public class UtilsTests
    {
        [Fact]
        public void Fft_width_choices_label_the_known_widths_and_the_widest_ones()
        {
            var pdb = new Agilent.SA.InstInterfaces.PlatformDatabase();
            // Six widths. The first is labelled with "<" in kHz and the rest with "≤" in MHz, so
            // 4010 reads "<4.01 kHz" and 2.55e8 reads "≤255 MHz".
            pdb["FftWidths"] = new List<double> { 4010, 1e7, 2.5e7, 4e7, 1.6e8, 2.55e8 };

            var entries = SweepPanelUtils.ConstructFftWidthEntries(pdb);

            // Keys keep the input order and are boxed doubles, hence the 4010d literal and the
            // object array.
            Assert.Equal(new object[] { 4010d, 1e7, 2.5e7, 4e7, 1.6e8, 2.55e8 }, entries.Keys.ToArray());
            Assert.Equal(new[] { "<4.01 kHz", "≤10 MHz", "≤25 MHz", "≤40 MHz", "≤160 MHz", "≤255 MHz" },
                entries.Values.Select(label => label.Label).ToArray());
        }

        [Fact]
        public void Fft_widths_up_to_40_mhz_add_no_wider_choice()
        {
            var pdb = new Agilent.SA.InstInterfaces.PlatformDatabase();
            // Only two widths, the widest being exactly 40 MHz.
            pdb["FftWidths"] = new List<double> { 411900, 4e7 };

            var entries = SweepPanelUtils.ConstructFftWidthEntries(pdb);

            // The test expects a 2.5e7 entry between 411.9 kHz and 40 MHz even though the input
            // list never held it, and no key beyond 4e7.
            Assert.Equal(new object[] { 411900d, 2.5e7, 4e7 }, entries.Keys.ToArray());
            Assert.Equal("<411.9 kHz", entries[411900d].Label);
        }

        [Fact]
        public void Pause_button_reads_resume_while_paused_and_toggles_pausing()
        {
            // The pausing flag starts false, so the button first reads Pause.
            var meas = Meas(("m_isPausing", Bool(false)));

            var pause = SweepPanelUtils.AddPauseResume(meas.DataDictionary, new ValuesInfo());
            Attach(pause, pause.Modifier);
            Assert.Equal(Text(SoftpanelResources.Methods.Pause), pause.Label);

            // The action flips the pausing flag, and re-attaching the modifier relabels the button
            // to Resume.
            pause.Action();
            Attach(pause, pause.Modifier);
            Assert.True(((BooleanParameter)meas.DataDictionary["m_isPausing"]).Value);
            Assert.Equal(Text(SoftpanelResources.Methods.Resume), pause.Label);
        }

        [Fact]
        public void Sweep_time_is_read_only_in_fft_mode()
        {
            // The sweep type starts as Swept, so sweep time begins editable.
            var meas = Meas(("MeasSweepTypeUI", Enum(AcquisitionTech.Swept)));
            var info = SweepViewData.GetCommonValuesInfo();
            // The read-only modifiers go into the common values info before the view data is built
            // from it, so the SweepTime value carries them.
            SweepPanelUtils.AddSweepTimeReadOnlyModifiers(info, meas.DataDictionary);

            var time = (ParamValue)Get(new SweepViewData(meas, info, new ServiceContext()), "SweepTime");
            Attach(time, time.Modifier);
            Assert.False(time.IsReadOnly);

            ((EnumParameter)meas.DataDictionary["MeasSweepTypeUI"]).Value = AcquisitionTech.FFT;
            // After the sweep type becomes FFT, the modifier is attached again so the read-only
            // flag follows the new type.
            Attach(time, time.Modifier);
            Assert.True(time.IsReadOnly);
        }

        [Fact]
        public void Atten_annotation_shows_the_formatted_attenuation()
        {
            // The annotation value is the format string applied to the value: "{0} dB" with 10
            // gives "10 dB".
            var meas = Meas(("Mech Atten", new DoubleParameter { Value = 10, FormatString = "{0} dB" }));

            var annot = MeasBarUtil.SetAttenAnnot(meas.DataDictionary, "Mech Atten");

            Assert.Equal(Text(SoftpanelResources.Methods.AnnotBar_Atten), annot.Label);
            Assert.Equal("10 dB", annot.Value);
        }

        [Fact]
        public void Range_rbw_reads_the_element_of_the_one_based_selected_range()
        {
            // Three range RBWs, with distinct format strings only on indices 1 and 2, so the
            // asserted text shows which element was read.
            var rbws = new FrequencyParameterArray { Size = 3 };
            rbws[1].FormatString = "second";
            rbws[2].FormatString = "third";
            // SelectedDisplayRange is one-based: 2 names element index 1.
            var selected = new IntParameter { Value = 2 };
            var meas = Meas((Agilent.SA.Measurements.FrequencyScan.NameStrings.RangeRBW, rbws), (Agilent.SA.Measurements.FrequencyScan.NameStrings.SelectedDisplayRange, selected));
            // Starts bound to index 0, so the helper's change of index is visible.
            var rbw = new NumericParamValue(rbws, 0, "RangeRbw", true);

            RbwAnnotUtil.SetRangeRbwNumericParam(meas.DataDictionary, rbw);
            Assert.Equal("second", rbw.FormatString);

            // Range 3 maps to element index 2, which shows once the modifier is attached again.
            selected.Value = 3;
            Attach(rbw, rbw.Modifier);
            Assert.Equal(2, rbw.ActiveIndex);
            Assert.Equal("third", rbw.FormatString);
        }

        /// <summary>The engine's measurement node above a data dictionary: a dictionary known by the measurement's name.</summary>
        private sealed class MeasurementNode : DataDictionary, Agilent.SA.Serialize.ISaveRecallable
        {
            public MeasurementNode(string name) : base(name) { }
            /// <summary>
            /// Returns the dictionary's own name, so a parent of this type reports the measurement
            /// name given to the constructor.
            /// </summary>
            dynamic Agilent.SA.Serialize.ISaveRecallable.Name => Name;
        }

        [Fact]
        public void Lte_meas_bar_keys_add_the_analysis_slot_only_for_tdd_or_when_asked()
        {
            var meas = Meas();
            // The parent's name carries FDD, so without ignoreInclude the analysis slot key is
            // left out.
            Data(meas).Parent = new MeasurementNode("LTEFDD Modulation Analysis");
            var fdd = new ValuesInfo();
            Xsa.Presentation.Utils.Lte.LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(fdd, meas.DataDictionary);
            Assert.True(fdd.KeyMap.ContainsKey("DemodLTELinkType"));
            Assert.False(fdd.KeyMap.ContainsKey("AnalysisSlot"));

            var asked = new ValuesInfo();
            // ignoreInclude adds the analysis slot key even under an FDD parent.
            Xsa.Presentation.Utils.Lte.LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(asked, meas.DataDictionary, ignoreInclude: true);
            Assert.True(asked.KeyMap.ContainsKey("AnalysisSlot"));

            // A TDD parent adds the analysis slot without being asked.
            Data(meas).Parent = new MeasurementNode("LTETDD Modulation Analysis");
            var tdd = new ValuesInfo();
            Xsa.Presentation.Utils.Lte.LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(tdd, meas.DataDictionary);
            Assert.True(tdd.KeyMap.ContainsKey("AnalysisSlot"));
        }

        [Fact]
        public void Preamp_is_present_only_with_a_nonzero_maximum_frequency()
        {
            var meas = Meas();
            // A fresh measurement has no PreampMaxFreq entry, so no preamp is reported.
            Assert.False(HardwareAvailabilityUtils.IsPreampPresent(meas.DataDictionary));

            // Any nonzero maximum frequency, here 3.6 GHz, counts as a preamp being present.
            Pdb(meas)["PreampMaxFreq"] = 3.6e9;
            Assert.True(HardwareAvailabilityUtils.IsPreampPresent(meas.DataDictionary));

            // With the platform database entry set to null, the check returns false rather than
            // throwing.
            Data(meas)["PlatformDatabase"] = null;
            Assert.False(HardwareAvailabilityUtils.IsPreampPresent(meas.DataDictionary));
        }
    }
}
