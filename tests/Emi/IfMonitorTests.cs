/*
 * Builds the IF monitor view data with `_dialogs` as the dialog service and `_list` as the
 * measurement's signal list handler, and keeps its Frequency child. Track swaps an engine action's
 * callback for a recorder, and Click presses a frequency panel entry. MetersToList checks "Signal
 * List Number Of Signal": at 12 it runs directly; at 2000 it asks first, and Yes clears the list
 * and runs while No does neither. MeasAtCfToList runs only while MeasAtCfReady is true. MeasAtCf
 * sets MAMActive and runs the factory's action. LastSpan restores the span written before the
 * current one.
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
    using IfNames = Agilent.SA.Measurements.IFMonitorSpectrum.NameStrings;

    /// <summary>The IF monitor's frequency panel: measure at center, meters and results to the signal list, last span.</summary>
    public class IfMonitorTests
    {
        private readonly Agilent.SA.Measurements.IFMonitorSpectrum.MonitorSpectrumMeasurement _meas = new Agilent.SA.Measurements.IFMonitorSpectrum.MonitorSpectrumMeasurement("IF Monitor Spectrum");
        private readonly StandInDialogService _dialogs = new StandInDialogService();
        private readonly ViewData _frequency;
        /// <summary>
        /// Counts DeleteAll calls, so the test can see whether the full list was cleared.
        /// </summary>
        private readonly SignalList _list = new SignalList();

        public IfMonitorTests()
        {
            var context = new ServiceContext();
            context.Set<IDialogService>(_dialogs);
            // The handler is assigned before the view data is built.
            _meas.SignalListDataHandler = _list;
            ViewData vd = new Xsa.Presentation.Emi.IfMonitorSpectrum.IfMonitorSpectrumViewData(_meas, new ValuesInfo(), context).GetInitialized();
            _frequency = (ViewData)vd.Frequency;
        }

        private T Param<T>(string key) => _meas.DataDictionary.SafeGet<T>(key);

        /// <summary>
        /// Replaces the action's callback; the returned list gains the action's name on each run.
        /// </summary>
        private List<string> Track(string action)
        {
            var runs = new List<string>();
            Param<ImmediateAction>(action).CallbackDelegate = new Action(() => runs.Add(action));
            return runs;
        }

        private void Click(string key) => ((ActionValue)_frequency[key]).Invoke();

        [Fact]
        public void Meters_to_list_adds_the_signal_while_the_list_has_room()
        {
            var runs = Track(IfNames.MetersToList);
            // At 12 signals the list has room: the action runs and no box opens.
            Param<IIntParameter>("Signal List Number Of Signal").Value = 12;
            Click("MetersToList");
            Assert.Single(runs);
            Assert.Empty(_dialogs.Open);
        }

        [Fact]
        public void A_full_list_is_cleared_only_when_the_user_agrees()
        {
            var runs = Track(IfNames.MetersToList);
            // At 2000 signals the press opens a box and waits instead of running.
            Param<IIntParameter>("Signal List Number Of Signal").Value = 2000;
            Click("MetersToList");
            Assert.Empty(runs);
            var box = (XMessageBox)Assert.Single(_dialogs.Open);

            // No clears nothing and runs nothing. The same box answered Yes then clears the list
            // once and runs the action once.
            box.Result = DialogButtons.No;
            box.CloseAction();
            Assert.Equal(0, _list.Cleared);

            box.Result = DialogButtons.Yes;
            box.CloseAction();
            Assert.Equal(1, _list.Cleared);
            Assert.Single(runs);
        }

        [Fact]
        public void Measure_at_center_result_goes_to_the_list_only_when_ready()
        {
            var runs = Track(IfNames.MeasAtCfToList);
            // While not ready the press does nothing; once MeasAtCfReady is true it runs.
            Param<IBooleanParameter>(IfNames.MeasAtCfReady).Value = false;
            Click("MeasAtCfToList");
            Assert.Empty(runs);

            Param<IBooleanParameter>(IfNames.MeasAtCfReady).Value = true;
            Click("MeasAtCfToList");
            Assert.Single(runs);
        }

        [Fact]
        public void Measure_at_center_activates_the_window_and_runs_the_engine_action()
        {
            int runs = 0;
            // The press reaches the engine through this factory's MeasureAtCf action, so its
            // callback counts the runs.
            _meas.MeasAtCfStateFactory = new MeasAtCfFactory { MeasureAtCf = new ImmediateAction { CallbackDelegate = new Action(() => runs++) } };
            Click("MeasAtCf");
            // The press also turns MAMActive on.
            Assert.True(Param<IBooleanParameter>("MAMActive").Value);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void Last_span_returns_to_the_previous_span()
        {
            // Two writes give the span a previous value, and LastSpan returns to it: 5e6 back to
            // 1e6.
            var span = Param<IFrequencyParameter>("Span");
            span.Value = 1e6;
            span.Value = 5e6;
            Click("LastSpan");
            Assert.Equal(1e6, span.Value);
        }
    }

    /// <summary>The engine's signal list of the IF monitor: counts its clearings.</summary>
    public sealed class SignalList
    {
        public int Cleared { get; private set; }
        /// <summary>
        /// The argument is ignored; each call counts as one clearing.
        /// </summary>
        public void DeleteAll(bool all) => Cleared++;
    }

    /// <summary>The engine's measure-at-center actions.</summary>
    public sealed class MeasAtCfFactory
    {
        public ImmediateAction MeasureAtCf { get; set; }
    }
}
