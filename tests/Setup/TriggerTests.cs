/*
 * Builds the trigger panel from a seeded measurement and a ValuesInfo whose MiscItems entry
 * "TriggerSource" lists the sources to offer. It then checks the source choice and the settings
 * built for each listed source. The list may be a plain list or a dictionary from source to label
 * provider; in both tests shown, the choices follow the order given. Some settings, such as the
 * holdoff type, appear only when the measurement holds the matching parameter. VisibleState
 * entries and LabelFuncs switch further settings on or off.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using static SetupData;

    /// <summary>The trigger panel: the source choice and the settings of each source the measurement lists.</summary>
    public class TriggerTests
    {
        /// <summary>
        /// The source list goes in unchanged under "TriggerSource", and the panel turns it into the
        /// choices of the source selector.
        /// </summary>
        private static ValuesInfo SourcesInfo(List<object> sources)
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("TriggerSource", sources);
            return info;
        }

        private static TriggerViewData Trigger(EngineMeasurement meas, ValuesInfo info) =>
            new TriggerViewData(meas, info, new ServiceContext());

        [Fact]
        public void Trigger_panel_shows_the_sources_auto_trigger_holdoff_and_external_delay()
        {
            var meas = Meas(
                ("External1 Trigger Delay", new TimeParameter { Value = 1e-6 }),
                ("External1 Trigger Delay State", Bool(true)));

            var trigger = Trigger(meas, SourcesInfo(TriggerViewData.TriggerDefaultSourceList));

            Assert.Equal(Text(SoftpanelResources.Methods.SelectTriggerSource), Get(trigger, "TriggerSource").Label);
            // The choices match the default source list element for element.
            Assert.Equal(TriggerViewData.TriggerDefaultSourceList, Choices(trigger, "TriggerSource"));
            Assert.Equal(Text(SoftpanelResources.Methods.AutoTrig), Get(trigger, "Automatic Trigger Time").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.TrigHoldoff), Get(trigger, "Trigger Holdoff").Label);
            Assert.True(trigger.Values.ContainsKey("Trigger Holdoff State"));
            // The External1 delay of 1e-6 s is listed with its own numbered delay label and its
            // state toggle.
            var delay = Get(trigger, "External1 Trigger Delay");
            Assert.Equal(Text(SoftpanelResources.Methods.TriggerDelay1), delay.Label);
            Assert.Equal(1e-6, (double)delay.Value);
            Assert.True(trigger.Values.ContainsKey("External1 Trigger Delay State"));
        }

        [Fact]
        public void Without_trigger_sources_only_the_settings_diagram_is_shown()
        {
            var trigger = Trigger(Meas(), new ValuesInfo());

            // Without a source list, the settings diagram is the only value, so no selector or
            // per-source settings are built.
            Assert.Equal(new[] { "TriggerSettingsDiagram" }, trigger.Values.Keys);
        }

        [Fact]
        public void Listing_sources_without_a_source_parameter_is_an_error()
        {
            var meas = Meas();
            // Clearing the TriggerSource entry while sources are listed makes the constructor
            // throw ApplicationException.
            Data(meas)["TriggerSource"] = null;

            Assert.Throws<ApplicationException>(() => Trigger(meas, SourcesInfo(TriggerViewData.TriggerDefaultSourceList)));
        }

        [Fact]
        public void Auto_trigger_hides_only_when_marked_invisible()
        {
            var info = SourcesInfo(new List<object> { TriggerSource.Internal });
            // Marking the auto trigger time invisible drops only that key; holdoff is still built.
            info.VisibleState.Add("Automatic Trigger Time", false);

            var trigger = Trigger(Meas(), info);

            Assert.False(trigger.Values.ContainsKey("Automatic Trigger Time"));
            Assert.True(trigger.Values.ContainsKey("Trigger Holdoff"));
        }

        [Fact]
        public void Holdoff_type_needs_both_the_visible_mark_and_the_parameter()
        {
            var info = SourcesInfo(new List<object> { TriggerSource.Internal });
            info.VisibleState.Add("Trigger Holdoff Type", true);
            // A true VisibleState mark alone is not enough: with no Trigger Holdoff Type parameter
            // in the data, the key is absent.
            Assert.False(Trigger(Meas(), info).Values.ContainsKey("Trigger Holdoff Type"));

            var meas = Meas(("Trigger Holdoff Type", Enum(TriggerHoldoffType.Normal)));
            var trigger = Trigger(meas, info);

            Assert.Equal(Text(SoftpanelResources.Methods.HoldoffType), Get(trigger, "Trigger Holdoff Type").Label);
            // With the parameter present, the choices are the three holdoff types in the order
            // Normal, Below, Above.
            Assert.Equal(new object[] { TriggerHoldoffType.Normal, TriggerHoldoffType.Below, TriggerHoldoffType.Above },
                Choices(trigger, "Trigger Holdoff Type"));
        }

        [Fact]
        public void External1_without_pulse_set_shows_no_level_or_slope()
        {
            var meas = Meas(
                ("External1 Trigger Level", new AmplitudeParameter()),
                ("External1 Trigger Slope", Enum(Slope.Positive)),
                ("External1 Trigger Delay", new TimeParameter()));

            // Level and slope parameters exist for External1, but only its delay is built.
            var trigger = Trigger(meas, SourcesInfo(new List<object> { TriggerSource.External1 }));

            Assert.False(trigger.Values.ContainsKey("External1 Trigger Level"));
            Assert.False(trigger.Values.ContainsKey("External1 Trigger Slope"));
            Assert.True(trigger.Values.ContainsKey("External1 Trigger Delay"));
        }

        [Fact]
        public void External2_shows_level_and_a_positive_or_negative_slope()
        {
            var meas = Meas(
                ("External2 Trigger Level", new AmplitudeParameter()),
                ("External2 Trigger Slope", Enum(Slope.Negative)));

            var trigger = Trigger(meas, SourcesInfo(new List<object> { TriggerSource.External2 }));

            Assert.Equal(Text(SoftpanelResources.Methods.TriggerLevel), Get(trigger, "External2 Trigger Level").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.TriggerSlope1), Get(trigger, "External2 Trigger Slope").Label);
            // The slope offers exactly two choices, positive then negative.
            Assert.Equal(new object[] { Slope.Positive, Slope.Negative }, Choices(trigger, "External2 Trigger Slope"));
        }

        [Fact]
        public void Video_uses_time_qualified_settings_only_when_the_measurement_names_a_level_trigger()
        {
            var meas = Meas(("Video Trigger Level", new AmplitudeParameter()));
            var sources = new List<object> { TriggerSource.Video };

            // Without a "LevelTrigger" label function, only the plain video level appears and no
            // time-qualified criteria.
            var plain = Trigger(meas, SourcesInfo(sources));
            Assert.True(plain.Values.ContainsKey("Video Trigger Level"));
            Assert.False(plain.Values.ContainsKey("LevTqtCriteria"));

            var info = SourcesInfo(sources);
            // Registering a "LevelTrigger" label function switches video to the time-qualified
            // settings, adding the criteria key and the first duration key.
            info.LabelFuncs.Add("LevelTrigger", SoftpanelResources.Methods.TriggerLevel);
            var qualified = Trigger(meas, info);
            Assert.True(qualified.Values.ContainsKey("LevTqtCriteria"));
            Assert.True(qualified.Values.ContainsKey("LevTqtTimeDuration1"));
        }

        [Fact]
        public void Each_source_keeps_its_own_key_map()
        {
            var meas = Meas(("Video Trigger Level", new AmplitudeParameter()), ("Line Trigger Slope", Enum(Slope.Positive)));
            var info = SourcesInfo(new List<object> { TriggerSource.Video, TriggerSource.Line });

            // Video and Line settings are both built from one info, each reading its own
            // parameters.
            var trigger = Trigger(meas, info);

            Assert.True(trigger.Values.ContainsKey("Video Trigger Level"));
            Assert.True(trigger.Values.ContainsKey("Line Trigger Slope"));
            // Building the panel leaves the caller's key map without a "TriggerLevel" entry, so
            // per-source mappings stay out of the info that was passed in.
            Assert.False(info.KeyMap.ContainsKey("TriggerLevel"));
        }

        [Fact]
        public void Rf_burst_shows_absolute_and_relative_levels()
        {
            var meas = Meas(
                ("RFBurst Trigger Level Type", Enum(RfBurstTriggerLevelType.Absolute)),
                ("RFBurst Trigger Level Abs", new AmplitudeParameter()),
                ("RFBurst Trigger Level Rel", new RelativeAmplitudeParameter()));

            var trigger = Trigger(meas, SourcesInfo(new List<object> { TriggerSource.RFBurst }));

            // The level type offers absolute then relative, and each level has its own label.
            Assert.Equal(new object[] { RfBurstTriggerLevelType.Absolute, RfBurstTriggerLevelType.Relative },
                Choices(trigger, "RFBurst Trigger Level Type"));
            Assert.Equal(Text(SoftpanelResources.Methods.AbsoluteTrigLevel), Get(trigger, "RFBurst Trigger Level Abs").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.RelativeTrigLevel), Get(trigger, "RFBurst Trigger Level Rel").Label);
        }

        [Fact]
        public void Sources_given_with_labels_are_offered_too()
        {
            // Sources are given here as a dictionary from source to label provider, not as a plain
            // list.
            var labels = new Dictionary<object, LabelProvider>
            {
                { TriggerSource.Internal, new LabelProvider() },
                { TriggerSource.External2, new LabelProvider() },
            };
            var info = new ValuesInfo();
            info.MiscItems.Add("TriggerSource", labels);
            var meas = Meas(("External2 Trigger Delay", new TimeParameter()));

            var trigger = Trigger(meas, info);

            // The choices follow the dictionary entries in the order they were added, and the
            // External2 delay is built for the listed External2 source.
            Assert.Equal(new object[] { TriggerSource.Internal, TriggerSource.External2 }, Choices(trigger, "TriggerSource"));
            Assert.True(trigger.Values.ContainsKey("External2 Trigger Delay"));
        }
    }
}
