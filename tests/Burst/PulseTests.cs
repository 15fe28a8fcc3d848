/*
 * Checks the pulse analysis screen: the order of its sweep keys, settings on other sections, and
 * rules that lock or unlock actions from engine flags. Rule tests write flags straight into the
 * measurement's DataDictionary, then call Attach again and read IsReadOnly or DisabledMessage. The
 * trigger tests read the trigger source map that the trigger view data keeps in its ValuesInfo.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using System.Collections;
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Pulse analysis: its settings and the rules of full range analysis, pulse numbers and trigger sources.</summary>
    public class PulseTests
    {
        [Fact]
        public void Pulse_screen_shows_full_range_analysis_raster_and_detection_settings()
        {
            var vd = Screens.Pulse();

            var sweep = Screens.Keys(vd.Sweep);
            // Only the first seven and last six sweep keys are fixed; keys between them are not
            // checked.
            Assert.Equal(new[] { "SweepMeasure", "Restart", "XScaleRef", "XScalePerDiv", "XScaleRefPos", "XScaleAuto", "RecordLength" }, sweep[..7]);
            Assert.Equal(new[] { "FullRangeAnalysisMode", "RunFullRangeAnalysis", "SamplePointsLabel", "StartPulseNumber", "StopPulseNumber", "ApplyStartStopPulseNumbers" }, sweep[^6..]);
            Assert.Contains("RasterFrameLength", Screens.Keys(vd.Display));
            Assert.Contains("Emitter1", Screens.Keys(vd.Display));
            Assert.Contains("DemodPulseDetectionThreshold", Screens.Keys(vd.MeasSetup));
            Assert.Equal("Thresholds", Screens.Value<ValueMetadataBase>(vd.MeasSetup, "ThresholdsLabel").Label);
            Assert.Equal("IQCommon_InfoBw", Screens.Value<ParamValue>(vd.BandWidth, "DigitalIfBw").ParameterName);
            Assert.Equal("SampleRate", Screens.Value<ParamValue>(vd.MeasBar, "SampleRate").ParameterName);
        }

        [Fact]
        public void Sample_points_show_dashes_without_a_recording_and_grouped_digits_with_one()
        {
            var m = new EngineMeasurement("Test");
            var label = Screens.Value<ViewValueBase>(Screens.Pulse(m).Sweep, "SamplePointsLabel");
            var points = m.DataDictionary.SafeGet<Int64Parameter>("RecordingSamplePoints");

            // A count of -1 shows dashes, and 1234567 shows 1,234,567 with thousands separators.
            // The label follows the count without re-attaching, and EndsWith ignores any text in
            // front.
            points.Value = -1;
            Assert.EndsWith("--- pts", (string)label.Value);
            points.Value = 1234567;
            Assert.EndsWith("1,234,567 pts", (string)label.Value);
        }

        [Fact]
        public void Full_range_analysis_runs_only_with_a_recording_and_a_mode()
        {
            var m = new EngineMeasurement("Test");
            var run = Screens.Value<ActionValue>(Screens.Pulse(m).Sweep, "RunFullRangeAnalysis");
            var data = (DataDictionary)m.DataDictionary;

            // With no recording and mode None, the recording message wins, so that check comes
            // first.
            data["IsRecordingAvailable"] = false;
            data["FullRangeAnalysisMode"] = FullRangeAnalysisMode.None;
            run.Modifier.Attach(run);
            Assert.True(run.IsReadOnly);
            Assert.Equal("Recorded data not available.", run.DisabledMessage);

            // With a recording but mode still None, the action stays locked with the mode message.
            data["IsRecordingAvailable"] = true;
            run.Modifier.Attach(run);
            Assert.True(run.IsReadOnly);
            Assert.Equal("Full Range Analysis Metrics should be other than None.", run.DisabledMessage);

            data["FullRangeAnalysisMode"] = (FullRangeAnalysisMode)1; // any mode other than None
            run.Modifier.Attach(run);
            Assert.False(run.IsReadOnly);
        }

        [Fact]
        public void Pulse_numbers_are_locked_until_the_long_pulse_table_exists()
        {
            var m = new EngineMeasurement("Test");
            var sweep = Screens.Pulse(m).Sweep;
            var start = Screens.Value<ParamValue>(sweep, "StartPulseNumber");
            var apply = Screens.Value<ActionValue>(sweep, "ApplyStartStopPulseNumbers");

            // With IsLongPulseTableAvailable never set, both the start number and the apply action
            // are read-only.
            start.Modifier.Attach(start);
            apply.Modifier.Attach(apply);
            Assert.True(start.IsReadOnly);
            Assert.True(apply.IsReadOnly);

            ((DataDictionary)m.DataDictionary)["IsLongPulseTableAvailable"] = true;
            start.Modifier.Attach(start);
            apply.Modifier.Attach(apply);
            Assert.False(start.IsReadOnly);
            Assert.False(apply.IsReadOnly);
        }

        [Fact]
        public void External3_trigger_is_offered_only_when_the_platform_has_it()
        {
            // This check runs on a measurement created before the platform flag is written, so the
            // default table lacks External3.
            Assert.DoesNotContain(TriggerSource.External3, TriggerSources(new EngineMeasurement("Test")).Keys);

            var m = new EngineMeasurement("Test");
            ((Hashtable)((DataDictionary)m.DataDictionary)["PlatformDatabase"])[PlatformDatabaseConstants.KeyExternal3Trigger] = true;
            var sources = TriggerSources(m);
            Assert.Contains(TriggerSource.External3, sources.Keys);
            Assert.Contains(TriggerSource.PeriodicSync, sources.Keys);
        }

        /// <summary>
        /// Builds the pulse screen on the given measurement and returns its trigger source map from
        /// ValuesInfo.MiscItems, keyed by source value.
        /// </summary>
        private static Dictionary<object, LabelProvider> TriggerSources(EngineMeasurement m) =>
            (Dictionary<object, LabelProvider>)((ViewData)Screens.Pulse(m).Trigger).ValuesInfo.MiscItems[Keysight.SA.Measurements.Common.Common.TriggerSource];
    }
}
