/*
 * Runs a five-step open/short calibration wizard inside a borderless dialog whose only child is
 * the page view model. The page keeps an array of DialogState steps and an index into it. Continue
 * advances the index, and the CurrentState setter copies that step's texts and popup flag to bound
 * properties and updates the Continue and Cancel buttons. A run step sets an open- or short-active
 * flag and the shared calculating parameter, then restarts the measurement. When calculating falls
 * from true to false, the page asks the handler to compute and advances. With SourceState anything
 * but Off, a five-second timer advances the steps instead.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using Agilent.SA.Vsa;
using DataObject = Keysight.SA.Data.DataObject;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Outer dialog shell: it has no border and an empty name, and it hosts one page view model
    /// that carries all of the wizard logic.
    /// </summary>
    public sealed class OpenShortCalDialogViewModel : DialogViewModelEx
    {
        public OpenShortCalDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();
            
            this.AddChild(new OpenShortCalDialogPageViewModel(viewData, this, viewLocator.CreateChild("Page"), serviceContext), updateParent: true);

            // The shell's name is empty; the page sets its own name from the OpenShortCal
            // resource.
            Name.GetFunction = () => string.Empty;
        }

        public override DialogKind Kind
        {
            get
            {
                return DialogKind.NoBorder;
            }
        }
    }

    /// <summary>
    /// The View attribute pairs this page with OpenShortCalDialogView.
    /// </summary>
    [View(typeof(OpenShortCalDialogView))]
    public sealed class OpenShortCalDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// represents the state of the dialog.
        /// </summary>
        private class DialogState
        {
            public string InstructionText { get; set; }

            public bool IsPopupVisible { get; set; }

            public string PopupText { get; set; }

            public bool IsContinuable { get; set; }

            public Action ContinueAction { get; set; }

            public Action CancelAction { get; set; }

            public string CancelText { get; set; }

            /// <summary>
            /// Defaults: no texts, no popup, Continue visible, and Cancel labelled from the Cancel
            /// resource. Both actions stay null, so InvokeAction ignores an unset button.
            /// </summary>
            public DialogState()
            {
                this.InstructionText = string.Empty;
                this.IsPopupVisible = false;
                this.PopupText = string.Empty;
                this.IsContinuable = true;
                this.CancelText = SoftpanelResources.Cancel;
            }
        }

        private string _instructionText;
        /// <summary>
        /// These bound properties raise a change notification only when the value really differs,
        /// so reapplying the same step text causes no UI refresh.
        /// </summary>
        public string InstructionText
        {
            get { return _instructionText; }
            set
            {
                if (_instructionText != value)
                {
                    _instructionText = value;
                    NotifyOfPropertyChange(() => InstructionText);
                }
            }
        }

        private string _popupText;
        public string PopupText
        {
            get { return _popupText; }
            set
            {
                if (_popupText != value)
                {
                    _popupText = value;
                    NotifyOfPropertyChange(() => PopupText);
                }
            }
        }

        private bool _isPopupVisible;
        public bool IsPopupVisible
        {
            get { return _isPopupVisible; }
            set
            {
                if (_isPopupVisible != value)
                {
                    _isPopupVisible = value;
                    NotifyOfPropertyChange(() => IsPopupVisible);
                }
            }
        }

        /// <summary>
        /// The open-active and short-active flags record which calculation is pending. The
        /// calculating flag is shared by both, and its fall from true to false triggers the
        /// calculation.
        /// </summary>
        private IBooleanParameter _openCalcActiveParameter;
        private IBooleanParameter _shortCalcActiveParameter;
        private IBooleanParameter _calculatingOpenShortParameter;

        private ActionValue _continueActionValue;
        private ActionValue _cancelActionValue;
        /// <summary>
        /// Measurement-side handler that runs the open and short calculations and clears or saves
        /// the intermediate traces.
        /// </summary>
        IEscOpenShortCalHandler _handler;

        public OpenShortCalDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.OpenShortCal;

            // InitializeParameters must come first, because InitializeViewValues wraps
            // _calculatingOpenShortParameter in a BooleanParamValue.
            InitializeParameters();
            InitializeViewValues();
            InitializeStates();

            _handler = viewData.Measurement.GetInterface<IEscOpenShortCalHandler>();
        }

        private void InitializeParameters()
        {
            // SafeGet fetches the three flags by name from the measurement data.
            _openCalcActiveParameter = ViewData.Data.SafeGet<IBooleanParameter>("EscOpenCalcActive");
            _shortCalcActiveParameter = ViewData.Data.SafeGet<IBooleanParameter>("EscShortCalcActive");
            _calculatingOpenShortParameter = ViewData.Data.SafeGet<IBooleanParameter>("EscCalculatingOpenShort");

            // Caching the starting value lets the first change event compare against the real
            // prior state when it checks for a falling edge.
            _calculatingOpenShort = _calculatingOpenShortParameter.Value;
        }

        private void InitializeViewValues()
        {
            // Both button actions read _currentState when clicked, so a button always runs the
            // action of the step shown at that moment. Cancel also reads its label from the step,
            // which is why the CurrentState setter refreshes its metadata.
            _continueActionValue = new ActionValue("Continue")
            {
                LabelFunc = SoftpanelResources.Methods.Continue,
                Action = () => InvokeAction(_currentState.ContinueAction),
            };
            this.AddValue(_continueActionValue);

            _cancelActionValue = new ActionValue("Cancel")
            {
                LabelFunc = () => _currentState.CancelText,
                Action = () => InvokeAction(_currentState.CancelAction),
            };
            this.AddValue(_cancelActionValue);

            // Any SourceState change turns simulation on or off and sends the wizard back to step
            // 0.
            var sourceState = ViewData.Data.SafeGet<IEnumParameter>("SourceState");
            var sourceStateValue = new EnumParamValue<SourceMode>(sourceState, "SourceState");
            sourceStateValue.Changed += OnSourceModeChanged;
            this.AddValue(sourceStateValue);

            // Wrapping the calculating parameter routes each of its changes to
            // OnCalculatingOpenShortChanged.
            var calcOpenShort = new BooleanParamValue(_calculatingOpenShortParameter);
            calcOpenShort.Changed += OnCalculatingOpenShortChanged;
            this.AddValue(calcOpenShort);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // The timer exists only once a non-Off source mode has been seen, so it may be
                // null here.
                if (_simulationTimer != null)
                {
                    _simulationTimer.Stop();
                    _simulationTimer.IsEnabled = false;
                }
            }
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Step indices are 0: open instruction, 1: open running, 2: short instruction, 3: short
        /// running, 4: complete. The running steps have no ContinueAction, so Continue is
        /// read-only; they move on through a finished calculation or a timer tick. Step 4 hides
        /// Continue and turns Cancel into Exit, which runs Finish.
        /// </summary>
        private void InitializeStates()
        {
            _states = new[]
                          {
                              // show initial open instruction
                              new DialogState()
                                  {
                                      InstructionText = "Connect the coaxial open to Port 1 and press Continue",
                                      ContinueAction = this.RunOpenCal,
                                      CancelAction = this.CancelOpenCal,
                                  },

                              // show running open cal popup
                              new DialogState()
                                  {
                                      IsPopupVisible = true,
                                      PopupText = @"Running calculation for Open...",
                                      CancelAction = this.CancelOpenCal,
                                  },

                              // show complete open and run short instruction
                              new DialogState()
                                  {
                                      InstructionText = @"Open calculation complete." + Environment.NewLine +
                                                        "Connect the coaxial short to Port 1 and press Continue",
                                      ContinueAction = this.RunShortCal,
                                      CancelAction = this.CancelShortCal,
                                  },

                              // show running short cal popup
                              new DialogState()
                                  {
                                      IsPopupVisible = true,
                                      PopupText = @"Running calculation for Short...",
                                      CancelAction = this.CancelShortCal,
                                  },

                              // show complete short
                              new DialogState()
                                  {
                                      IsPopupVisible = true,
                                      PopupText = @"Calibration Complete",
                                      IsContinuable = false,
                                      CancelText = "Exit",
                                      CancelAction = this.Finish
                                  },
                          };
        }

        public override void Opening()
        {
            base.Opening();

            // Each opening restarts at step 0, whatever step the last session ended on.
            _currentStateIndex = 0;
            CurrentState = _states[0];
        }

        public override void Closing(DialogButtons result)
        {
            base.Closing(result);

            // Outside simulation, every close clears the intermediate traces, including a close
            // that follows Finish.
            if (!_isInSimulation)
            {
                _handler.ClearIntermTraces();
            }

        }

        private DialogState CurrentState
        {
            get { return _currentState; }
            set
            {
                // The reference check makes reassigning the current step a no-op. For example,
                // setting _states[0] while step 0 is already current refreshes nothing.
                if (!ReferenceEquals(_currentState, value))
                {
                    _currentState = value;
                    this.InstructionText = _currentState.InstructionText;
                    this.PopupText = _currentState.PopupText;
                    this.IsPopupVisible = _currentState.IsPopupVisible;

                    // Continue is read-only when the step has no action and hidden when
                    // IsContinuable is false. Both buttons refresh so that Cancel picks up the
                    // step's CancelText.
                    _continueActionValue.IsReadOnly = _currentState.ContinueAction == null;
                    _continueActionValue.IsVisible = _currentState.IsContinuable;
                    _continueActionValue.RefreshMetadata();
                    _cancelActionValue.RefreshMetadata();
                }
            }
        }

        private void RunOpenCal()
        {
            // The wizard moves to step 1 first, so the running popup shows before any work starts.
            Continue();

            if (_isInSimulation)
            {
                // In simulation the timer moves from step 1 to step 2 after five seconds, and no
                // parameter is touched.
                _simulationTimer.Start();
                return;
            }

            // The open-active flag is set before calculating, so that when calculating later
            // falls, OnCalculatingOpenShortChanged knows the open calculation is the one to run.
            _openCalcActiveParameter.Value = true;

            // Setting the calculating flag and restarting the measurement both happen while
            // DataObject.SyncRoot is held, so no other holder of that lock sees one step without
            // the other.
            lock (DataObject.SyncRoot)
            {
                _calculatingOpenShortParameter.Value = true;
                SweepPanelUtils.RestartMeasurement();
            }
        }

        /// <summary>
        /// Serves steps 0 and 1. Outside simulation, the open-active flag is cleared before
        /// calculating, so a falling edge that reaches OnCalculatingOpenShortChanged finds no open
        /// calculation to run.
        /// </summary>
        private void CancelOpenCal()
        {
            if (_isInSimulation)
            {
                MessageBox.Show("Cancellation requested.");
            }
            else
            {
                _handler.ClearIntermTraces();
                _openCalcActiveParameter.Value = false;
                _calculatingOpenShortParameter.Value = false;
            }
            Close();
        }

        private void RunShortCal()
        {
            // Moves from step 2 to step 3. In simulation the timer then moves on to step 4.
            Continue();

            if (_isInSimulation)
            {
                _simulationTimer.Start();
                return;
            }

            _shortCalcActiveParameter.Value = true;
            lock (DataObject.SyncRoot)
            {
                _calculatingOpenShortParameter.Value = true;
                SweepPanelUtils.RestartMeasurement();
            }
        }

        /// <summary>
        /// Serves steps 2 and 3. It clears the short-active flag before the calculating flag, for
        /// the same reason as CancelOpenCal.
        /// </summary>
        private void CancelShortCal()
        {
            if (_isInSimulation)
            {
                MessageBox.Show("Cancellation requested.");
            }
            else
            {
                _handler.ClearIntermTraces();
                _shortCalcActiveParameter.Value = false;
                _calculatingOpenShortParameter.Value = false;
            }
            Close();
        }

        /// <summary>
        /// Exit action of step 4. It saves the intermediate trace outside simulation, then closes,
        /// and Closing then clears the intermediate traces.
        /// </summary>
        private void Finish()

        {
            if(!_isInSimulation)
            {
                _handler.SaveIntermTrace();
            }
            
            this.Close();
        }

        /// <summary>
        /// Advances exactly one step. _currentStateIndex must stay within the five entries of
        /// _states.
        /// </summary>
        private void Continue()
        {
            _currentStateIndex++;
            CurrentState = _states[_currentStateIndex];
        }

        private void OnSourceModeChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any source mode other than Off counts as simulation.
            _isInSimulation = (SourceMode)((IViewValue)sender).Value != SourceMode.Off;

            // The timer is built only once, on the first switch into simulation, and it is kept
            // even if the source is later turned Off.
            if ((_isInSimulation) && (_simulationTimer == null))
            {
                _simulationTimer = new DispatcherTimer();
                _simulationTimer.Interval = new TimeSpan(0, 0, 5);
                // Each tick advances one step and then stops the timer, so each Start in a run
                // step yields exactly one advance.
                _simulationTimer.Tick += delegate(object timer, EventArgs timerEventArgs)
                {
                    Continue();
                    _simulationTimer.Stop();
                };
            }

            // A source change resets the wizard to step 0. If step 0 is already current, the
            // setter refreshes nothing.
            _currentStateIndex = 0;
            CurrentState = _states[0];
        }

        /// <summary>
        /// Acts only on a true-to-false change measured against the cached value. For example,
        /// RunOpenCal sets calculating to true; when it drops to false with open-active set,
        /// DoOpenCalc runs, open-active is cleared and the wizard moves from step 1 to step 2. The
        /// two flag checks are independent, so if both flags were set, both calculations would run
        /// before the single advance.
        /// </summary>
        private void OnCalculatingOpenShortChanged(object sender, PropertyChangedEventArgs e)
        {
            bool prevValue = _calculatingOpenShort;
            bool bValue = _calculatingOpenShortParameter.Value;

            if (bValue == false && prevValue == true)
            {
                if (_openCalcActiveParameter.Value)
                {
                    _handler.DoOpenCalc();
                    _openCalcActiveParameter.Value = false;
                }

                if (_shortCalcActiveParameter.Value)
                {
                    _handler.DoShortCalc();
                    _shortCalcActiveParameter.Value = false;
                }

                Continue();
            }

            // The cache updates on any real change, so repeated events with the same value are
            // ignored.
            if (bValue != prevValue)
            {
                _calculatingOpenShort = bValue;
            }
        }

        /// <summary>
        /// A null action is skipped, which leaves a button with no action inert.
        /// </summary>
        private static void InvokeAction(Action action)
        {
            if (action != null)
            {
                action();
            }
        }

        /// <summary>
        /// _calculatingOpenShort is the last seen value of the calculating parameter and is used to
        /// detect its falling edge.
        /// </summary>
        private bool _calculatingOpenShort;
        private bool _isInSimulation;
        private DispatcherTimer _simulationTimer;

        /// <summary>
        /// _states is built once in InitializeStates; _currentStateIndex is the position of
        /// _currentState within it.
        /// </summary>
        private DialogState[] _states;
        private DialogState _currentState;
        private int _currentStateIndex;
    }
}
