/*
 * Builds the APD view data over an engine measurement, with `_dialogs` registered as the dialog
 * service. Each test then presses the sweep panel's "Start" entry and checks two things: the bools
 * that reach the engine's StartStop callback, and the message boxes that open. Every test starts
 * from the constructor's limit: Probability, two probability points and the limit displayed. Tests
 * that need another case call Limit before pressing Start. A limit without points for its method
 * blocks the start and shows a warning. A hidden limit opens a modal question: Yes turns
 * LimitDisplay on and starts, and No leaves everything as it was.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using System;
    using System.Collections.Generic;
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using APDMethod = Agilent.SA.Measurements.APDMethod;

    /// <summary>The APD start/stop button: it starts only with a defined, displayed limit, and asks first otherwise.</summary>
    public class ApdTests
    {
        /// <summary>
        /// The engine measurement whose data dictionary every test writes its setup into and reads
        /// its results from.
        /// </summary>
        private readonly EngineMeasurement _meas = new EngineMeasurement("Apd");
        /// <summary>
        /// Collects every dialog the view data opens; Shown reads them back.
        /// </summary>
        private readonly StandInDialogService _dialogs = new StandInDialogService();
        /// <summary>
        /// The sweep panel's "Start" entry; calling Invoke on it is the button press.
        /// </summary>
        private readonly ActionValue _start;
        /// <summary>
        /// Records every bool the StartStop callback receives, in order; an empty list means the
        /// engine was neither started nor stopped.
        /// </summary>
        private readonly List<bool> _startStop = new List<bool>();

        public ApdTests()
        {
            // The dialog service goes into this context, which the view data is then built with,
            // so the boxes it opens land in `_dialogs`.
            var context = new ServiceContext();
            context.Set<IDialogService>(_dialogs);
            ViewData vd = new Xsa.Presentation.Emi.Apd.ApdViewData(_meas, new ValuesInfo(), context).GetInitialized();
            // The view data is initialized first, and then its Sweep child is read.
            _start = (ActionValue)((ViewData)vd.Sweep)["Start"];
            // Replaces the engine action's callback with a recorder; the callback takes a bool, so
            // each press carries a value to the engine.
            Data.SafeGet<ImmediateAction>("StartStop").CallbackDelegate = new Action<bool>(_startStop.Add);
            // Baseline for every test: two probability points and no level points, which is enough
            // for Probability, with the limit displayed, so Start needs no question.
            Limit(APDMethod.Probability, probabilities: 2, levels: 0, displayed: true);
        }

        private Agilent.SA.InstInterfaces.IDataDictionary Data => _meas.DataDictionary;

        /// <summary>
        /// Casts every open dialog to XMessageBox; any other kind of dialog would throw
        /// InvalidCastException here.
        /// </summary>
        private List<XMessageBox> Shown => _dialogs.Open.ConvertAll(box => (XMessageBox)box);

        /// <summary>
        /// Writes element 0 of each array parameter. Each list holds `probabilities` or `levels`
        /// null entries, and only their counts matter, e.g. probabilities: 2 gives a list of two
        /// nulls.
        /// </summary>
        private void Limit(APDMethod method, int probabilities, int levels, bool displayed)
        {
            Data.SafeGet<IEnumParameterArray>("APD Method")[0].Value = method;
            Data.SafeGet<IListParameterArray>("Limit X Prblty")[0].Value = new ListValue(new object[probabilities]);
            Data.SafeGet<IListParameterArray>("Limit Y Dist Level")[0].Value = new ListValue(new object[levels]);
            Data.SafeGet<IBooleanParameterArray>("LimitDisplay")[0].Value = displayed;
        }

        [Fact]
        public void A_displayed_limit_with_points_hands_the_engine_the_running_state()
        {
            // With IsStopped true the callback gets false, and with false it gets true, so the
            // engine receives the negation of IsStopped.
            Data.SafeGet<IBooleanParameter>("IsStopped").Value = true;
            _start.Invoke();
            Data.SafeGet<IBooleanParameter>("IsStopped").Value = false;
            _start.Invoke();

            Assert.Equal(new[] { false, true }, _startStop);
            // No box opens, because the baseline limit is displayed and has points.
            Assert.Empty(Shown);
        }

        [Fact]
        public void A_probability_limit_without_points_warns_and_does_not_start()
        {
            // Probability looks only at the probability list: zero probability points block the
            // start even though there are three level points.
            Limit(APDMethod.Probability, probabilities: 0, levels: 3, displayed: true);
            _start.Invoke();
            Assert.Empty(_startStop);
            // Assert.Single fails if more than one box opened; the warning's message must contain
            // the text MsgLimitIsRequired.
            Assert.Contains("MsgLimitIsRequired", Assert.Single(Shown).Message);
        }

        [Fact]
        public void A_time_limit_is_checked_on_its_distribution_levels()
        {
            // Time is the reverse case: three probability points do not help, and zero level
            // points block the start.
            Limit(APDMethod.Time, probabilities: 3, levels: 0, displayed: true);
            _start.Invoke();
            Assert.Empty(_startStop);
            Assert.Single(Shown);
        }

        [Fact]
        public void Other_methods_need_no_points()
        {
            // AllSweeps starts with both lists empty, unlike Probability and Time.
            Limit(APDMethod.AllSweeps, probabilities: 0, levels: 0, displayed: true);
            Data.SafeGet<IBooleanParameter>("IsStopped").Value = true;
            _start.Invoke();
            Assert.Equal(new[] { false }, _startStop);
        }

        [Fact]
        public void A_hidden_limit_asks_first_and_yes_shows_it_and_starts()
        {
            // The limit has points but is hidden, so Start first waits for an answer.
            Limit(APDMethod.Probability, probabilities: 2, levels: 0, displayed: false);
            Data.SafeGet<IBooleanParameter>("IsStopped").Value = true;
            _start.Invoke();
            var box = Assert.Single(Shown);
            Assert.True(box.IsModal);
            Assert.Empty(_startStop);

            // Setting Result and then calling CloseAction plays the user's answer. Yes shows the
            // limit and, with IsStopped true, hands false to the engine.
            box.Result = DialogButtons.Yes;
            box.CloseAction();
            Assert.True(Data.SafeGet<IBooleanParameterArray>("LimitDisplay")[0].Value);
            Assert.Equal(new[] { false }, _startStop);
        }

        [Fact]
        public void A_hidden_limit_answered_no_stays_hidden_and_stopped()
        {
            // IsStopped keeps its initial value here; it does not matter, because No never reaches
            // the engine.
            Limit(APDMethod.Probability, probabilities: 2, levels: 0, displayed: false);
            _start.Invoke();
            var box = Assert.Single(Shown);
            box.Result = DialogButtons.No;
            box.CloseAction();
            Assert.False(Data.SafeGet<IBooleanParameterArray>("LimitDisplay")[0].Value);
            Assert.Empty(_startStop);
        }

        [Fact]
        public void The_button_offers_start_while_stopped_and_stop_while_running()
        {
            // Attach is called again after each IsStopped change, so the label is read with the
            // new state.
            Data.SafeGet<IBooleanParameter>("IsStopped").Value = true;
            _start.Modifier.Attach(_start);
            Assert.Equal("StartMeasure", _start.Label);

            Data.SafeGet<IBooleanParameter>("IsStopped").Value = false;
            _start.Modifier.Attach(_start);
            Assert.Equal("Stop", _start.Label);
        }
    }
}
