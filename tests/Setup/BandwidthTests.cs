/*
 * Checks the bandwidth panel's view data: which of RBW, its auto switch, VBW and the VBW/RBW ratio
 * appear, and with which labels. It also checks how the RBW auto switch's visibility depends on
 * zero span and the EMC standard, and how a scan RBW follows the current scan range. Each test
 * fills a measurement through the shared helpers, builds a BandwidthViewData (mostly with the
 * default key map) and reads values by key. When a parameter changes afterwards, the test builds a
 * new panel or attaches the value's modifier again before asserting.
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

    /// <summary>The bandwidth panel: RBW, VBW and their couplings as the bandwidth view data builds them.</summary>
    public class BandwidthTests
    {
        /// <summary>
        /// Panel keys on the left, measurement parameter names on the right; RbwMode maps to a
        /// parameter of the same name.
        /// </summary>
        private static ValuesInfo RbwInfo() => Info(
            ("Rbw", "Resolution Band Width"),
            ("RbwMode", "RbwMode"),
            ("Vbw", "Video Band Width"),
            ("VbwRbwRatio", "VBW RBW Ratio"));

        /// <summary>
        /// Falls back to RbwInfo when no map is passed, so an explicit empty ValuesInfo is how a
        /// test gets a panel with no mapped keys.
        /// </summary>
        private static BandwidthViewData Bandwidth(EngineMeasurement meas, ValuesInfo info = null) =>
            new BandwidthViewData(meas, info ?? RbwInfo(), new ServiceContext());

        [Fact]
        public void Bandwidth_panel_shows_rbw_its_auto_switch_vbw_and_ratio()
        {
            // An RBW of 3e4 (30 kHz) reads back unchanged under Rbw, and the auto switch is
            // visible outside zero span.
            var meas = Meas(("Resolution Band Width", new FrequencyParameter { Value = 3e4 }), ("RbwMode", Bool(true)));

            var bw = Bandwidth(meas);

            var rbw = Get(bw, "Rbw");
            Assert.Equal(Text(SoftpanelResources.Methods.ResBw), rbw.Label);
            Assert.Equal(3e4, (double)rbw.Value);
            Assert.True(Get(bw, "RbwMode").IsVisible);
            Assert.Equal(Text(SoftpanelResources.Methods.VideoBw), Get(bw, "Vbw").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.VbwRbwRatio2), Get(bw, "VbwRbwRatio").Label);
        }

        [Fact]
        public void Nothing_is_shown_without_a_key_map()
        {
            // The audio test below shows ChannelBW with the default map, so the empty map alone is
            // what leaves it out here.
            var meas = Meas(("ChannelBW", new FrequencyParameter()));

            Assert.Empty(Bandwidth(meas, new ValuesInfo()).Values);
        }

        [Fact]
        public void Rbw_takes_the_measurement_label()
        {
            var info = RbwInfo();
            info.LabelFuncs.Add("Rbw", SoftpanelResources.Methods.SpectrumRBW);

            Assert.Equal(Text(SoftpanelResources.Methods.SpectrumRBW), Get(Bandwidth(Meas(), info), "Rbw").Label);
        }

        [Fact]
        public void Rbw_auto_hides_in_zero_span_unless_a_non_cispr_emc_standard_is_set()
        {
            // Traced step by step, each time with a new panel: zero span with no EMC standard
            // hides RBW auto, Mil shows it, and CISPR hides it again. Leaving zero span shows it
            // even with CISPR still set.
            var meas = Meas(("ZeroSpanBoolean", Bool(true)));
            Assert.False(Get(Bandwidth(meas), "RbwMode").IsVisible);

            Data(meas)[Agilent.SA.Names.EmcStandard] = Enum(EmcStandard.Mil);
            Assert.True(Get(Bandwidth(meas), "RbwMode").IsVisible);

            ((EnumParameter)meas.DataDictionary[Agilent.SA.Names.EmcStandard]).Value = EmcStandard.CISPR;
            Assert.False(Get(Bandwidth(meas), "RbwMode").IsVisible);

            ((BooleanParameter)meas.DataDictionary["ZeroSpanBoolean"]).Value = false;
            Assert.True(Get(Bandwidth(meas), "RbwMode").IsVisible);
        }

        [Fact]
        public void Rbw_auto_reads_sense_or_manual_when_the_measurement_asks()
        {
            var info = RbwInfo();
            // The flag in MiscItems switches the auto switch's labels to Sense for true and Manual
            // for false.
            info.MiscItems.Add(BandwidthViewData.UseSenseManualForRBWAuto, true);

            var mode = (BooleanParamValue)Get(Bandwidth(Meas(), info), "RbwMode");

            Assert.Equal(Text(SoftpanelResources.Methods.Sense), mode.TrueLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.Manual), mode.FalseLabelFunc());
        }

        [Fact]
        public void Scan_rbw_edits_the_element_of_the_one_based_scan_range()
        {
            // Element 0 keeps its default, element 1 is 9 kHz and element 2 is 120 kHz. Scan range
            // 2 picks element 1 and range 3 picks element 2, since ranges count from one.
            var rbws = new FrequencyParameterArray { Size = 3 };
            rbws[1].Value = 9e3;
            rbws[2].Value = 1.2e5;
            var range = new IntParameter { Value = 2 };
            var meas = Meas(("Scan Range", range), ("Scan RBW", rbws));
            var info = Info(("Current Scan Range", "Scan Range"), ("RbwScan", "Scan RBW"));

            var bw = Bandwidth(meas, info);

            Assert.Equal(9e3, (double)ValueOf(bw, "RbwScan"));
            Assert.Equal(Text(SoftpanelResources.Methods.ResBwScan), Get(bw, "RbwScan").Label);

            // A range chosen after the panel is built moves the value to that range's element.
            var scan = (ParamValue)Get(bw, "RbwScan");
            range.Value = 3;
            // Only the modifier is run again here; the panel itself is not rebuilt.
            Attach(scan, scan.Modifier);
            Assert.Equal(1.2e5, (double)ValueOf(bw, "RbwScan"));
        }

        [Fact]
        public void Audio_channel_and_resolution_bandwidths_show_by_their_own_names()
        {
            // Neither parameter is in RbwInfo, yet both appear under their dictionary names, each
            // with its own label.
            var meas = Meas(("ChannelBW", new FrequencyParameter()), ("AFResBW", new FrequencyParameter()));

            var bw = Bandwidth(meas);

            Assert.Equal(Text(SoftpanelResources.Methods.ChannelBW), Get(bw, "ChannelBW").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.AFResBW), Get(bw, "AFResBW").Label);
        }
    }
}
