/*
 * Builds the disturbance analyzer view data over a DanMeasurement and keeps its Sweep child. The
 * tests set boolean flags in the measurement's data dictionary, then attach an action's modifier
 * and read its label and read-only state. Attaching the "Start" modifier while m_isStart is true
 * also writes back: it clears ShowAnalysisGraph and m_isResume. StartAnalysis turns the graph flag
 * on and runs its engine action. Pause sends the engine the negation of m_isResume.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using System;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using DanNames = Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings;

    /// <summary>The disturbance analyzer's sweep panel: start/stop, pause/resume and the click analysis.</summary>
    public class DisturbanceAnalyzerTests
    {
        /// <summary>
        /// Its data dictionary holds the flags that the view data reads and the tests set and
        /// check.
        /// </summary>
        private readonly Agilent.SA.Measurements.DisturbanceAnalyzer.DanMeasurement _meas = new Agilent.SA.Measurements.DisturbanceAnalyzer.DanMeasurement("Disturbance Analyzer");
        private readonly ViewData _sweep;

        public DisturbanceAnalyzerTests()
        {
            ViewData vd = new Xsa.Presentation.Emi.DisturbanceAnalyzer.DisturbanceAnalzyerViewData(_meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            _sweep = (ViewData)vd.Sweep;
        }

        /// <summary>
        /// Used both to set a flag before a check and to read it back afterwards.
        /// </summary>
        private IBooleanParameter Flag(string name) => _meas.DataDictionary.SafeGet<IBooleanParameter>(name);

        /// <summary>
        /// Attaches the value's modifier to itself before returning it, so Label and IsReadOnly
        /// reflect the flags set just before the call.
        /// </summary>
        private ActionValue Modified(string key)
        {
            var value = (ActionValue)_sweep[key];
            value.Modifier.Attach(value);
            return value;
        }

        [Fact]
        public void Running_reads_stop_hides_the_analysis_graph_and_clears_resume()
        {
            // All three flags start on; attaching the Start modifier alone is what clears
            // ShowAnalysisGraph and m_isResume.
            Flag(DanNames.m_isStart).Value = true;
            Flag(DanNames.ShowAnalysisGraph).Value = true;
            Flag(DanNames.m_isResume).Value = true;

            Assert.Equal("Stop", Modified("Start").Label);
            Assert.False(Flag(DanNames.ShowAnalysisGraph).Value);
            Assert.False(Flag(DanNames.m_isResume).Value);
        }

        [Fact]
        public void Stopped_reads_start_and_keeps_the_analysis_graph()
        {
            // While stopped, the modifier leaves the graph flag as it was set.
            Flag(DanNames.m_isStart).Value = false;
            Flag(DanNames.ShowAnalysisGraph).Value = true;

            Assert.Equal("Start", Modified("Start").Label);
            Assert.True(Flag(DanNames.ShowAnalysisGraph).Value);
        }

        [Fact]
        public void Start_analysis_shows_the_graph_and_runs_the_engine_action()
        {
            int runs = 0;
            // Counts the runs of the engine's StartAnalysis action.
            _meas.DataDictionary.SafeGet<ImmediateAction>(DanNames.StartAnalysis).CallbackDelegate = new Action(() => runs++);

            ((ActionValue)_sweep["StartAnalysis"]).Invoke();

            // One Invoke both turns the graph flag on and runs the engine action exactly once.
            Assert.True(Flag(DanNames.ShowAnalysisGraph).Value);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void Start_analysis_is_read_only_while_running()
        {
            // Read-only follows m_isStart: true while running, false while stopped.
            Flag(DanNames.m_isStart).Value = true;
            Assert.True(Modified("StartAnalysis").IsReadOnly);

            Flag(DanNames.m_isStart).Value = false;
            Assert.False(Modified("StartAnalysis").IsReadOnly);
        }

        [Fact]
        public void Pause_reads_resume_when_paused_and_is_read_only_when_stopped()
        {
            // The label follows m_isResume and read-only follows m_isStart, so a paused, stopped
            // measurement shows "Resume" yet cannot be pressed.
            Flag(DanNames.m_isResume).Value = true;
            Flag(DanNames.m_isStart).Value = false;
            var pause = Modified("Pause");
            Assert.Equal("Resume", pause.Label);
            Assert.True(pause.IsReadOnly);

            Flag(DanNames.m_isResume).Value = false;
            Flag(DanNames.m_isStart).Value = true;
            pause = Modified("Pause");
            Assert.Equal("Pause", pause.Label);
            Assert.False(pause.IsReadOnly);
        }

        [Fact]
        public void Pause_asks_the_engine_for_the_opposite_of_the_paused_state()
        {
            // Null tells "never called" apart from a call with false.
            bool? asked = null;
            _meas.DataDictionary.SafeGet<ImmediateAction>(DanNames.ResumePause).CallbackDelegate = new Action<bool>(b => asked = b);

            // With m_isResume true the engine gets false, and with false it gets true.
            Flag(DanNames.m_isResume).Value = true;
            ((ActionValue)_sweep["Pause"]).Invoke();
            Assert.False(asked);

            Flag(DanNames.m_isResume).Value = false;
            ((ActionValue)_sweep["Pause"]).Invoke();
            Assert.True(asked);
        }
    }
}
