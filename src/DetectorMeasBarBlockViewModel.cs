/*
 * Builds the view model behind a grid with one column per trace, showing each trace's number, mode
 * letter and detector letter, and owns one pull-down child view model per trace. Construction runs
 * Initialize once. Initialize reads the trace parameter arrays and registers an Updater that
 * redraws the grid whenever those parameters change. It then creates the per-trace children,
 * exposes the child of the selected trace, and may add an action that opens a trace settings table
 * dialog. The grid drawing is in the other part of this partial class.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{   
    [View(typeof(DetectorMeasBarBlockView))]
    internal partial class DetectorMeasBarBlockViewModel : MeasBarBlockViewModel
    {
        /// <summary>
        /// Maps each detector to the single letter shown in grid row 2. The map is not one-to-one:
        /// Peak, Voltage_Peak, BbPower and Power all show "P", and Emi_Average and Current_Peak
        /// both show "E".
        /// </summary>
        protected Dictionary<Detector, string>     _detectorLetter;
        /// <summary>
        /// Maps trace types to the letter shown in grid row 1; filled by DefineTraceLetter.
        /// </summary>
        protected Dictionary<TraceType, string>    _traceModeLetter;
        /// <summary>
        /// Cached cell text blocks indexed [row, trace column]. UpdateCells creates them lazily and
        /// reuses them on later passes.
        /// </summary>
        protected System.Windows.Controls.TextBlock[,] _gridContent;

        /// <summary>
        /// One highlight border per trace column in row 0; UpdateCells shows only the border of the
        /// selected trace.
        /// </summary>
        protected System.Windows.Controls.Border[] _bordersForSelectedTrace;
        protected IEnumParameterArray _traceTypeArray;
        protected IEnumParameterArray _traceMathArray;
        protected IEnumParameterArray         _detectorsArray;
        protected IBooleanParameterArray      _detectorAutoArray;
        protected IBooleanParameterArray _traceDisplayArray;
        protected IBooleanParameterArray _traceUpdateArray;
        /// <summary>
        /// Selected trace number, 1-based: a value of 1 refers to column 0 and to
        /// TraceDetMeasBarViewModels[0].
        /// </summary>
        protected IIntParameter _selectedTrace;

        /// <summary>
        /// Sizes the grid arrays and the number of child view models. It is set from GetTraceNumber
        /// at the start of InitializeDataObject, before any step that depends on it.
        /// </summary>
        public int NumberOfTraces { get; set; }

        /// <summary>
        /// Per-trace child view models in trace order, so index i belongs to trace i + 1.
        /// </summary>
        public List<IViewModel> TraceDetMeasBarViewModels { get; private set; }

        public DependencyValue Updater
        {
            get { return (DependencyValue)Values["Updater"]; }
        }

        public ActionValue TraceSettingsTableAction
        {
            get { return (ActionValue)Values["TraceSettingsTableAction"]; }
        }

        /// <summary>
        /// Resolves to the child view model of the currently selected trace; see
        /// AddSelectedTraceVM.
        /// </summary>
        public TransformedParamValue<IViewModel> SelectedTraceEntry
        {
            get { return (TransformedParamValue<IViewModel>)Values["SelectedTraceEntry"]; }
        }

        public DetectorMeasBarBlockViewModel(IViewDataEx viewData,
                                             IViewModel parent,
                                             Locator viewLocator,
                                             ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // A subclass calls Initialize from its own constructor, so this check keeps Initialize
            // from running twice.
            if (GetType() == typeof(DetectorMeasBarBlockViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The child list must exist before AddParameters, because InitializePullDown fills it and
        /// the SelectedTraceEntry getter indexes it.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            this.TraceDetMeasBarViewModels = new List<IViewModel>();
            AddParameters();
        }

        /// <summary>
        /// InitializeDataObject must run first because it sets NumberOfTraces, which
        /// InitializePullDown uses to decide how many trace view models to create.
        /// </summary>
        private void AddParameters()
        {
            InitializeDataObject();
            InitializePullDown();
            AddSelectedTraceVM(ViewData);
            AddTraceSettingTableAction();
        }

        #region Initialize Data

        protected virtual void InitializeDataObject()
        {
            NumberOfTraces      = GetTraceNumber();

            _traceTypeArray     = Data["Trace Type"]        as IEnumParameterArray;
            _traceMathArray     = Data["TraceMathType"]     as IEnumParameterArray;
            _detectorsArray     = Data["Detector"]          as IEnumParameterArray;
            _detectorAutoArray  = Data["Detector Auto"]     as IBooleanParameterArray;
            _traceDisplayArray  = Data["Trace Display"]     as IBooleanParameterArray;
            _traceUpdateArray   = Data["Trace Update"]      as IBooleanParameterArray;
            _selectedTrace      = Data["SelectedTrace"]     as IIntParameter;

            // A change to trace type, trace math, update, display, selected trace or detector
            // reruns UpdateCells to redraw the grid.
            var updater = new DependencyValue(Data, "Updater", false, _traceTypeArray,
                _traceMathArray,
                _traceUpdateArray,
                _traceDisplayArray,
                _selectedTrace,
                _detectorsArray)
                            {
                                ChangedAction =UpdateCells
                            };

            AddValue(updater);

            // There are always three rows: trace number, trace mode letter and detector letter.
            _gridContent = new System.Windows.Controls.TextBlock[3, NumberOfTraces];
            _bordersForSelectedTrace = new System.Windows.Controls.Border[NumberOfTraces];

            _detectorLetter = new Dictionary<Agilent.SA.Types.Detector, string>();
            _detectorLetter[Agilent.SA.Types.Detector.Average] = "A";
            _detectorLetter[Agilent.SA.Types.Detector.Emi_Average] = "E";
            _detectorLetter[Agilent.SA.Types.Detector.Rms_Average] = "R";
            _detectorLetter[Agilent.SA.Types.Detector.Peak] = "P";
            _detectorLetter[Agilent.SA.Types.Detector.NegativePeak] = "p";
            _detectorLetter[Agilent.SA.Types.Detector.QuasiPeak] = "Q";
            _detectorLetter[Agilent.SA.Types.Detector.None] = "N";
            _detectorLetter[Agilent.SA.Types.Detector.Sample] = "S";
            _detectorLetter[Agilent.SA.Types.Detector.Current_Peak] = "E";
            _detectorLetter[Agilent.SA.Types.Detector.Voltage_Peak] = "P";
            _detectorLetter[Agilent.SA.Types.Detector.NegativeVoltage_Peak] = "p";
            _detectorLetter[Agilent.SA.Types.Detector.BbPower] = "P";
            _detectorLetter[Agilent.SA.Types.Detector.Power] = "P";

            DefineTraceLetter();
        }

        /// <summary>
        /// Reads the trace count from the NUM_TRACES data entry; subclasses can supply it another
        /// way.
        /// </summary>
        protected virtual int GetTraceNumber()
        {
            return (int) Data["NUM_TRACES"];
        }

        protected virtual void DefineTraceLetter()
        {
            _traceModeLetter = new Dictionary<TraceType, string>();
            _traceModeLetter[TraceType.Average]         = "A";
            _traceModeLetter[TraceType.Clear]           = "W";
            _traceModeLetter[TraceType.MaxHold]         = "M";
            _traceModeLetter[TraceType.MinHold]         = "m";
        }

        #endregion

        #region Initialize Pull Down
        protected virtual void InitializePullDown()
        {
            // One shared view data object backs every trace child. Each child is registered as a
            // value named TraceProperties plus its 0-based index, for example TraceProperties0 for
            // trace 1.
            var viewData = new TraceDetMeasBarViewData(Measurement, ServiceContext);
            ValueUtils.AddValuesByName(this, viewData, null, null);

            for (int i = 0; i < NumberOfTraces; i ++)
            {
                var v = new ViewModelValue("TraceProperties" + i);
                AddValue(v);
                var traceVM = new TraceDetMeasBarViewModel(viewData, i, this, ViewLocator.CreateChild("Trace Properties " + i), ServiceContext);
                v.Value = traceVM;
                TraceDetMeasBarViewModels.Add(traceVM);
            }
        }
        #endregion

        private void AddTraceSettingTableAction()
        {
            // The cast requires ViewData to be a MeasurementViewData. The action is added only
            // when trace view data exists and the table is marked visible.
            var traceViewData = ((MeasurementViewData)ViewData).Trace;

            if (traceViewData == null) return;
            if (!IsTraceSettingsTableVisible(traceViewData)) return;

            var traceSettingsTableVM = new TraceSettingsTableViewModel(traceViewData, this, ViewLocator.CreateChild("TraceSettingsTable"), ServiceContext);
            // The table view model is created once here and is reused by every run of the action.
            AddChild(traceSettingsTableVM, isVisible: true, dispose: false);


            var traceTableAction = new ActionValue("TraceSettingsTableAction");
            traceTableAction.LabelFunc = SoftpanelResources.Methods.TraceSettingsTable1;
            
            traceTableAction.Action =
                () =>
                {
                    NavigationService.OpenDialog(traceSettingsTableVM);
                };

            AddValue(traceTableAction);
        }

        /// <summary>
        /// Returns true only when ValuesInfo and its VisibleState map exist, the map has a
        /// TraceSettingsTable entry, and that entry is true. Any missing link yields false.
        /// </summary>
        private static bool IsTraceSettingsTableVisible(IViewDataEx traceViewData)
        {
            return
                traceViewData.ValuesInfo != null &&
                traceViewData.ValuesInfo.VisibleState != null &&
                traceViewData.ValuesInfo.VisibleState.ContainsKey("TraceSettingsTable") &&
                traceViewData.ValuesInfo.VisibleState["TraceSettingsTable"];
        }

        private void AddSelectedTraceVM(IViewDataEx viewData)
        {
            // The getter turns the 1-based SelectedTrace value into a list index, so SelectedTrace
            // 2 yields TraceDetMeasBarViewModels[1]. The setter ignores assignments, so this value
            // is effectively read-only.
            var selectedTrace = new TransformedParamValue<IViewModel>(Data, "SelectedTraceEntry", "SelectedTrace",
                null)
                                    {
                                        GetFunction = (param) => TraceDetMeasBarViewModels[((IIntParameter) param).Value - 1],
                                        SetFunction = (param, value) => { }

                                     };
            AddValue(selectedTrace);
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // Redraws once the view is attached, because the grid helpers add and style cells only
            // when View has the expected type.
            UpdateCells();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Disposes the child view models; the null-conditional covers a list that was
                // never created.
                TraceDetMeasBarViewModels?.ForEach(vm => vm.Dispose());
            }
            base.Dispose(isDisposing);
        }
    }
}
