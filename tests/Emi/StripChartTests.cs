/*
 * Checks the strip chart sweep panel's Start and FullScale actions. The constructor builds the
 * view data over one measurement and keeps its sweep panel. Each test replaces an engine action's
 * callback with a recorder, drives the panel, and checks what reached the engine.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using System;
    using System.Collections.Generic;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using SchNames = Agilent.SA.Measurements.StripChart.NameStrings;

    /// <summary>The strip chart's sweep panel: start/stop and full scale.</summary>
    public class StripChartTests
    {
        private readonly Agilent.SA.Measurements.StripChart.StripChartMeasurement _meas = new Agilent.SA.Measurements.StripChart.StripChartMeasurement("Strip Chart");
        private readonly ViewData _sweep;

        public StripChartTests()
        {
            ViewData vd = new Xsa.Presentation.Emi.StripChart.StripChartViewData(_meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            _sweep = (ViewData)vd.Sweep;
        }

        private T Param<T>(string key) => _meas.DataDictionary.SafeGet<T>(key);

        [Fact]
        public void Start_reads_start_while_stopped_and_hands_the_engine_the_running_state()
        {
            var calls = new List<bool>();
            // The Start action's callback receives a bool, and each one is collected here in call
            // order.
            Param<ImmediateAction>(SchNames.StartStop).CallbackDelegate = new Action<bool>(calls.Add);
            var start = (ActionValue)_sweep["Start"];

            Param<IBooleanParameter>(SchNames.IsStop).Value = true;
            // Attach is called again after each change to IsStop so that the label is recomputed
            // from the new state.
            start.Modifier.Attach(start);
            Assert.Equal("Start", start.Label);
            start.Invoke();

            Param<IBooleanParameter>(SchNames.IsStop).Value = false;
            start.Modifier.Attach(start);
            Assert.Equal("Stop", start.Label);
            start.Invoke();

            // IsStop true gives the label Start and passes false; IsStop false gives Stop and
            // passes true. The engine therefore gets the opposite of IsStop.
            Assert.Equal(new[] { false, true }, calls);
        }

        [Fact]
        public void Full_scale_runs_the_engine_action()
        {
            int runs = 0;
            Param<ImmediateAction>(SchNames.FullScale).CallbackDelegate = new Action(() => runs++);
            ((ActionValue)_sweep["FullScale"]).Invoke();
            Assert.Equal(1, runs);
        }
    }
}
