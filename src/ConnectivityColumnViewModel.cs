/*
 * Feeds the connectivity column, which shows GPIB R/L/T/S indicators, an LXI LAN status brush and
 * a pass/fail annotation. It also drives the single/continuous and pause/play indicators and
 * offers a Restart action, plus Pause/Resume when available. Initialize builds these values and
 * starts a first LAN status read on a background task. Attach subscribes to the identify timer,
 * LAN status notifications and GPIB status events, and detaching unsubscribes from them.
 * UpdateSingleContIndicator recomputes the five mode flags from continuous mode, the pausing
 * parameter and the data source letter, and reruns whenever any of those changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Media;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Core.Utils;

using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Common;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class ConnectivityColumnViewModel : DialogPageViewModelEx
    {
        #region Data members

        /// <summary>
        /// Holds OnLanStatusUpdate as its callback; it is registered with LanStatusManager on
        /// attach and set to null on detach.
        /// </summary>
        LanStatusDetect _lanStatusDetect;
        /// <summary>
        /// Set in AddContinuousMode; UpdateSingleContIndicator reads its Value, so it must be set
        /// before that method runs.
        /// </summary>
        protected IBooleanParameter _continuousMode;
        /// <summary>
        /// Null when the data has no m_isPausing parameter; every use checks for that first.
        /// </summary>
        IBooleanParameter _isPausing;
        /// <summary>
        /// When this is null or empty, the plain single/continuous indicator path is used.
        /// </summary>
        IViewValue _dataSourceLetter;
        /// <summary>
        /// Flipped on each LAN update while the status is Identify, so the brush alternates between
        /// dark green and white.
        /// </summary>
        LanIdentifyState _identifyState;

        /// <summary>
        /// Runs only while the LAN status is Identify, and each tick drives one blink step.
        /// </summary>
        private DispatcherTimer _lanIdentifyTimer;
        /// <summary>
        /// Created in AddPassFail; the PassFailVisible function writes its IsVisible, so both are
        /// added together or not at all.
        /// </summary>
        private ResultValueEx _passFailAnnot;

        #endregion

        #region Constructor and Initialization

        public ConnectivityColumnViewModel(IMeasurementEx meas, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // As in the amplitude panels, only the exact type initializes here; the view data is
            // not passed to the base.
            if (GetType() == typeof(ConnectivityColumnViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            var info = viewData.ValuesInfo;

            // At 200 ms, an Identify status toggles the brush five times per second.
            _lanIdentifyTimer = new DispatcherTimer();
            _lanIdentifyTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);

            _lanStatusDetect = new LanStatusDetect(OnLanStatusUpdate);

            AddGpibStatus();
            // Pass/fail values are added only if the misc items carry a PassFailVisible entry.
            AddPassFail(info);

            // The first LAN read runs on a thread-pool task; because that is off the Dispatcher
            // thread, OnLanStatusUpdate queues its UI changes. The timer must exist before this,
            // since the queued action uses it.
            System.Threading.Tasks.Task.Factory.StartNew(OnLanStatusUpdate);

            // Read before AddPauseResume, which adds the pause values only when this is non-null.
            _isPausing = Data["m_isPausing"] as IBooleanParameter;

            AddPauseResume(info);

            if (_isPausing != null)
            {
                // Changes to the pausing parameter rerun the indicator update.
                AddValue(new DependencyValue(Data, "IsPausingDependency", true, _isPausing) { ChangedAction = UpdateSingleContIndicator });
            }

            AddContinuousMode();

            // This reads _continuousMode, so AddContinuousMode must run first.
            AddValue(new DependencyValue(Data, "SingleCont", true, _continuousMode) { ChangedAction = UpdateSingleContIndicator });
            ActionValue actionValue = new ActionValue("Restart");
            actionValue.LabelFunc = SoftpanelResources.Methods.Restart;
            actionValue.Action = () => { Measurement.ParentApplication.RestartMeas(); };
            AddValue(actionValue);
            // Only the two data source values are added here; the letter is then taken from Values
            // by key.
            ValueUtils.AddValuesByName(this, viewData, null, new string[] { "DataSourceLetter", "DataSource" });
            _dataSourceLetter = Values["DataSourceLetter"];

            if (_dataSourceLetter != null)
            {
                _dataSourceLetter.Changed += OnDataSourceLetterChanged;
            }

            // Sets the indicators once, so they are correct before any change event arrives.
            UpdateSingleContIndicator();
        }

        /// <summary>
        /// Virtual so a subclass can build the continuous mode value differently, but it must still
        /// set _continuousMode, which later code reads.
        /// </summary>
        protected virtual void AddContinuousMode()
        {
            _continuousMode = Data.SafeGet<IBooleanParameter>("Continuous Mode");
            BooleanParamValue value = new BooleanParamValue(_continuousMode);

            value.TrueLabelFunc = SoftpanelResources.Methods.Continuous;
            value.FalseLabelFunc = SoftpanelResources.Methods.Single;
            // The value shows Continuous or Single according to the parameter, under a
            // Sweep/Measure caption.
            value.LabelFunc = SoftpanelResources.Methods.SweepMeasure;

            AddValue(value);
        }

        /// <summary>
        /// Typed accessors for values added in Initialize; each casts the entry stored under its
        /// key.
        /// </summary>
        public DependencyValue SingleCont
        {
            get { return (DependencyValue)Values["SingleCont"]; }
        }

        public ActionValue Restart
        {
            get { return (ActionValue)Values["Restart"]; }
        }

        public LocalStringValue GpibRemote
        {
            get { return (LocalStringValue)Values["GpibRemote"]; }
        }

        public LocalStringValue GpibListener
        {
            get { return (LocalStringValue)Values["GpibListener"]; }
        }

        public LocalStringValue GpibTalker
        {
            get { return (LocalStringValue)Values["GpibTalker"]; }
        }

        public LocalStringValue GpibSrq
        {
            get { return (LocalStringValue)Values["GpibSrq"]; }
        }

        public ResultValueEx PassFailVisible
        {
            get { return (ResultValueEx)Values["PassFailVisible"]; }
        }
        #endregion

        #region Overriden methods

        /// <summary>
        /// Attach(true) hooks the identify timer, LAN notifications and GPIB events, then reads the
        /// GPIB state once. Attach(false) unhooks the same three. The base runs first in both
        /// cases.
        /// </summary>
        protected override void Attach(bool attach)
        {
            base.Attach(attach);

            IGpibService gpibService;

            if (attach)
            {
                if (_lanIdentifyTimer != null)
                {
                    _lanIdentifyTimer.Tick += OnLanIdentifyTimerTick;
                }
                if (_lanStatusDetect == null)
                {
                    _lanStatusDetect = new LanStatusDetect(OnLanStatusUpdate);
                }
                LanStatusManager.AddLanStatusNotifications(_lanStatusDetect);

                gpibService = InstrumentServiceProvider.GetService<IGpibService>();
                if (gpibService != null)
                {
                    gpibService.GpibStatusChanged += OnGpibStatusChanged;
                }

                // Calls the handler directly with null arguments, which it ignores, so the
                // indicators show the current GPIB state right after attaching.
                OnGpibStatusChanged(null, null);
            }
            else
            {
                if (_lanIdentifyTimer != null)
                {
                    _lanIdentifyTimer.Tick -= OnLanIdentifyTimerTick;
                }
                LanStatusManager.RemoveLanStatusNotifications(_lanStatusDetect);
                // Cleared after removal; a later attach creates a new detector before
                // registering it.
                _lanStatusDetect = null;

                gpibService = InstrumentServiceProvider.GetService<IGpibService>();
                if (gpibService != null)
                {
                    gpibService.GpibStatusChanged -= OnGpibStatusChanged;
                }
            }
        }

        protected override Type ViewType
        {
            get { return typeof(ConnectivityColumnView); }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each indicator starts out showing its letter, and OnGpibStatusChanged later replaces it
        /// with a space when its flag is clear. Only SRQ is styled amber.
        /// </summary>
        private void AddGpibStatus()
        {
            // GPIB remote indicator
            LocalStringValue gpibIndicator = new LocalStringValue("GpibRemote") { Value = "R" };
            AddValue(gpibIndicator);

            // GPIB listener
            gpibIndicator = new LocalStringValue("GpibListener") { Value = "L" };
            AddValue(gpibIndicator);

            // GPIB talker
            gpibIndicator = new LocalStringValue("GpibTalker") { Value = "T" };
            AddValue(gpibIndicator);

            // GPIB SRQ
            gpibIndicator = new LocalStringValue("GpibSrq") { Value = "S" };
            gpibIndicator.StyleFunc = FilledColorMethods.Amber;
            AddValue(gpibIndicator);
        }

        private void OnGpibStatusChanged(object sender, EventArgs e)
        {
            // careful, this code is completely unprotected against
            // this object getting destroyed before the Dispatcher
            // gets to actually execute this dispatch action
            Action action = () =>
            {
                IGpibService service = InstrumentServiceProvider.GetService<IGpibService>();
                if (service != null)
                {
                    GpibRemote.Value = service.IsRemote ? "R" : " ";
                    GpibListener.Value = service.IsListener ? "L" : " ";
                    GpibTalker.Value = service.IsTalker ? "T" : " ";
                    // Each flag maps to its letter when set and to a single space when clear; for
                    // example, listener-only gives " ", "L", " ", " ".
                    GpibSrq.Value = service.IsSRQ ? "S" : " ";
                }
            };

            // BeginInvoke queues the update without blocking the raising thread, so the values are
            // set on the Dispatcher thread.
            Dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// Expose the LAN brush to the View
        /// </summary>
        public SolidColorBrush LxiBrush
        {
            get;
            set;
        }

        /// <summary>
        /// Each tick rereads the status; while it stays Identify, this flips the brush again.
        /// </summary>
        private void OnLanIdentifyTimerTick(object sender, EventArgs e)
        {
            OnLanStatusUpdate();
        }

        private void OnLanStatusUpdate()
        {
            // The status is read on the calling thread before dispatch, so the switch uses the
            // value from the time of the call.
            var status = LanStatusManager.CurrentLanStatus;

            Action action = () =>
            {
                // Off gives white and Normal gives dark green, and both stop the timer. Identify
                // alternates the two colors and keeps the timer running. Any status not listed
                // leaves the brush alone but still raises the change notice.
                switch (status)
                {
                    case LanStatus.Off:
                        _lanIdentifyTimer.IsEnabled = false;
                        _lanIdentifyTimer.Stop();
                        LxiBrush = FilledColors.White;
                        break;
                    case LanStatus.Identify:
                        // Starting from off, this shows dark green and flips to on; the next tick
                        // shows white and flips back, so every 200 ms tick alternates the two.
                        if (_identifyState == LanIdentifyState.off)
                        {
                            LxiBrush = FilledColors.DarkGreen;
                            _identifyState = LanIdentifyState.on;
                        }
                        else
                        {
                            LxiBrush = FilledColors.White;
                            _identifyState = LanIdentifyState.off;
                        }
                        _lanIdentifyTimer.IsEnabled = true;
                        _lanIdentifyTimer.Start();
                        break;
                    case LanStatus.Normal:
                        _lanIdentifyTimer.IsEnabled = false;
                        _lanIdentifyTimer.Stop();
                        LxiBrush = FilledColors.DarkGreen;
                        break;
                }

                // LxiBrush is an auto-property with no change notice of its own, so the notice is
                // raised here.
                NotifyOfPropertyChange("LxiBrush");
            };

            // Timer ticks already run on the Dispatcher thread and execute inline; calls from the
            // startup task are queued.
            if (Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Dispatcher.BeginInvoke(action);
            }
        }

        #region PassFail
        /// <summary>
        /// Set by the PassFailAnnotation function, and null while the annotation is hidden.
        /// </summary>
        public SolidColorBrush PassFailBackgroundColor
        {
            get;
            set;
        }

        private void AddPassFail(ValuesInfo info)
        {
            // Nothing is added unless the misc items hold a PassFailVisible key and the data has a
            // boolean "Calculate Climits Fail" parameter.
            if ((info.MiscItems as IDictionary<string, object>).ContainsKey("PassFailVisible"))
            {
                IBooleanParameter calcClimitsFail = Data["Calculate Climits Fail"] as IBooleanParameter;

                if (calcClimitsFail != null)
                {
                    var dictionary = info.MiscItems as IDictionary<string, object>;
                    // The entry is expected to be a Func<bool>; any other value, including the
                    // false default, gives null here, and the annotation then stays hidden.
                    var passFailVisible = (dictionary.GetValueOrDefault("PassFailVisible", () => (object)false)) as Func<bool>;

                    ResultValueEx annot = new ResultValueEx("PassFailVisible");
                    annot.Value = false;
                    // Evaluating this also pushes the visibility onto _passFailAnnot, which is
                    // assigned below and must exist before this function is first called.
                    annot.GetFunction = () =>
                    {
                        bool isVisible = passFailVisible != null && passFailVisible();
                        _passFailAnnot.IsVisible = isVisible;
                        return isVisible;
                    };
                    AddValue(annot);

                    _passFailAnnot = new ResultValueEx("PassFailAnnotation");
                    // Returns the fail flag, which the converter turns into one of the Pass/Fail
                    // labels. While the annotation is visible, it also colors the background red
                    // when the flag is true and green when it is false.
                    _passFailAnnot.GetFunction = () =>
                    {
                        if (_passFailAnnot.IsVisible)
                        {
                            PassFailBackgroundColor = calcClimitsFail.Value ? FilledColors.Red : FilledColors.Green;
                        }
                        else
                        {
                            PassFailBackgroundColor = null;
                        }

                        NotifyOfPropertyChange("PassFailBackgroundColor");

                        return calcClimitsFail.Value;
                    };
                    // Hidden until the visibility function first reports true.
                    _passFailAnnot.IsVisible = false;
                    _passFailAnnot.StyleFunc = FilledColorMethods.Black;
                    _passFailAnnot.Converter = new BoolConverter(SoftpanelResources.Methods.AnnotBar_Pass, SoftpanelResources.Methods.AnnotBar_Fail);
                    // The modifier recomputes the same visibility as PassFailVisible, so either
                    // path keeps IsVisible current.
                    _passFailAnnot.Modifier = new ValueModifier<ResultValueEx>((value) =>
                    {
                        bool isVisible = passFailVisible != null && passFailVisible();
                        _passFailAnnot.IsVisible = isVisible;
                    });

                    AddValue(_passFailAnnot);
                }
            }
        }
        #endregion

        private void OnDataSourceLetterChanged(object sender, PropertyChangedEventArgs args)
        {
            UpdateSingleContIndicator();
        }

        public bool IsContinuous { get; private set; }
        public bool IsSingle { get; private set; }
        public bool IsSingleOverlay { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsPausing { get; private set; }

        /// <summary>
        /// With no data source letter, Single is the inverse of Continuous, and Overlay, Playing
        /// and Pausing are false. With a letter, Single is false and SingleOverlay takes its place.
        /// In continuous mode, Pausing then follows _isPausing, so false gives IsPlaying true. In
        /// single mode, or without that parameter, Pausing is true and Playing false.
        /// </summary>
        private void UpdateSingleContIndicator()
        {
            IsContinuous = _continuousMode.Value;
            if (_dataSourceLetter == null || string.IsNullOrEmpty(_dataSourceLetter.ValueAsString))
            {
                IsSingle = !(IsContinuous);
                IsSingleOverlay = false;
                IsPlaying = false;
                IsPausing = false;
            }
            else
            {
                IsSingle = false;
                IsSingleOverlay = !(IsContinuous);
                if (IsContinuous && (_isPausing != null))
                {
                    IsPausing = _isPausing.Value;
                }
                else
                {
                    IsPausing = true;
                }

                IsPlaying = !IsPausing;
            }

            // All five notices are raised each time because several of the flags change together.
            NotifyOfPropertyChange(() => IsContinuous);
            NotifyOfPropertyChange(() => IsSingle);
            NotifyOfPropertyChange(() => IsSingleOverlay);
            NotifyOfPropertyChange(() => IsPlaying);
            NotifyOfPropertyChange(() => IsPausing);
        }

        /// <summary>
        /// Pause/Resume is added only when the key map has a Pause entry and the pausing parameter
        /// exists.
        /// </summary>
        private void AddPauseResume(ValuesInfo info)
        {
            if (info.KeyMap.ContainsKey("Pause") && _isPausing != null)
            {
                AddValue(Utils.SweepPanelUtils.AddPauseResume(Data, info, null));
            }
        }
        #endregion
    }
}
