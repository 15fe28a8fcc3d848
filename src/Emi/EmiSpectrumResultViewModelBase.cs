/*
 * Supplies the shared setup for EMI spectrum result views: a fixed block of display traces, limit
 * pass/fail states, a touch handler for limit points, and context-menu entries for marker modes,
 * peak search, trace type and trace writing. Initialize creates the traces, reads the trace
 * update, trace display and span parameters, hooks change handlers, and only then builds the
 * context menu, which needs those parameters. The two handlers copy each trace's update and
 * display flags onto the matching DisplayTrace. Derived classes supply ActualNumberOfTraces and
 * use the index helpers to find a given kind of trace in the shared Traces list.
 */
using System;
using System.Collections.Generic;
using CC = System.Convert;

using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using System.Windows.Markup;
using Keysight.XFramework.Common;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    public abstract class EmiSpectrumResultViewModelBase : SpectrumTraceResultViewModel
    {
        #region Member variable

        protected int _numOfResultTraces = 6;
        protected int _numOfLimitLines =  6;
        protected int _numOfLimitMarginLines = 6;
        protected int _numOfAmpcorTrace = 1;
        protected int _numOfDriTrace = 1;
        protected int _numOfLimitExtremaLines = 6;
        protected int _numOfMarginExtremaLines = 6;
        /// <summary>
        /// Equals the sum of the seven block counts above (6+6+6+1+1+6+6 = 32), so changing any
        /// block count without changing this one moves the helpers' indices past or short of the
        /// created traces.
        /// </summary>
        protected int _numOfTraces = 32;

        /// <summary>
        /// Both marker parameters are read in InitMarkersContextMenuItems; the two boolean arrays
        /// are read in Initialize and indexed in parallel with Traces by the change handlers.
        /// </summary>
        protected IIntParameter _selectedMarkerParameter = null;
        protected IParameterArray _markerModeParameterArray = null;
        protected IBooleanParameterArray _traceUpdateArray = null;
        protected IBooleanParameterArray _traceVisibleArray = null;

        protected IDoubleParameter _spanParameter;

        /// <summary>
        /// Upper bound for both change handlers, which index Traces and the parameter arrays with
        /// it, so it must not exceed _numOfTraces or the lengths of those arrays.
        /// </summary>
        protected abstract int ActualNumberOfTraces { get; }

        /// <summary>
        /// Holds one entry per result trace, each starting as NotTested, so index i matches
        /// Traces[i] for i below _numOfResultTraces.
        /// </summary>
        public List<Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState> LimitPassFailStates { get; protected set; }

        public TouchableCircleHandler LimitCircleHandler { get; protected set; }
        #endregion

        #region Initialization

        public EmiSpectrumResultViewModelBase(IViewDataEx viewData, ValuesInfo info,
            IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // The class is abstract, so this check is false for every instance and Initialize does
            // not run here; a derived class has to call Initialize itself.
            if (GetType() == typeof(EmiSpectrumResultViewModelBase))
            {
                this.Initialize(info);
            }

        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // The traces must exist before the loop below sets LimitType on them and before the
            // change handlers index Traces; each one is created with Buffered set.
            for (int i = 0; i < _numOfTraces; i++)
            {
                Traces.Add(new DisplayTrace(i)
                {
                    Buffered = true
                });
            }

            LimitPassFailStates = new List<LimitAnnotationsRenderCallback.PassFailState>();
            for (int i = 0; i < _numOfResultTraces; i++)
            {
                LimitPassFailStates.Add(LimitAnnotationsRenderCallback.PassFailState.NotTested);
                Traces[i].LimitType = LimitType.Upper;
            }

            // The strings name the view-data properties that the handler uses for the selected
            // limit index, the selected X and Y arrays and the X and Y offsets; it starts with the
            // current view span and scale per division.
            LimitCircleHandler = 
                new TouchableCircleHandler(ViewData, "SelectedLimitIndex",
                "SelectedLimitXArray", "SelectedLimitYArray",
                "LimitXOffset", "LimitYOffset") 
                { Span = ViewSpan, ScalePerDiv = ScalePerDivision };

            // These are read before InitContextMenuItems runs because InitTraceContextMenuItems
            // passes _traceUpdateArray and _traceVisibleArray into its trace-writing value.
            _traceUpdateArray = Data.SafeGet<IBooleanParameterArray>("Trace Update");
            _traceVisibleArray = Data.SafeGet<IBooleanParameterArray>("Trace Display");
            _spanParameter = Data.SafeGet<IDoubleParameter>("Span");

            // Each change to the update array runs OnTraceUpdateChanged, which keeps dimming and
            // X-axis locking in step with the per-trace update flags; the next value does the same
            // for display flags.
            AddValue(new DependencyValue(Data, "traceUpdateArray", isForced: true, deps: _traceUpdateArray)
            {
                ChangedAction = OnTraceUpdateChanged
            });

            AddValue(new DependencyValue(Data, "traceVisibleArray", isForced: true, deps: _traceVisibleArray)
            {
                ChangedAction = OnTraceVisibleChanged
            });

            InitContextMenuItems();
        }

        protected void InitContextMenuItems()
        {
            InitMarkersContextMenuItems();
            InitTraceContextMenuItems();

            // CreateItems comes last so that it sees every item registered by the two calls above.
            ContextMenuViewModel.CreateItems();
        }

        #endregion

        #region Protected methods
        protected void InitMarkersContextMenuItems()
        {
            this._markerModeParameterArray = this.Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            this._selectedMarkerParameter = this.Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            EnumParamValue markerModeParamValue = new EnumParamValue(_markerModeParameterArray, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>((paramValue) =>
                {
                    // The selected marker number is 1-based and the mode array is 0-based, so
                    // marker 1 edits element 0.
                    paramValue.ActiveIndex = _selectedMarkerParameter.Value - 1;
                }, this._selectedMarkerParameter)
            };
            this.AddValue(markerModeParamValue);

            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), markerModeParamValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), markerModeParamValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DeltaPair), markerModeParamValue, MarkerType.DeltaPair);

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.PeakSearch(), () => { ExecuteMarkerAction("PeakSearchAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.NextPeak(), () => { ExecuteMarkerAction("NextPeakAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.NextPeakRight(), () => { ExecuteMarkerAction("NextPeakRightAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.NextPeakLeft(), () => { ExecuteMarkerAction("NextPeakLeftAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.MinimumPeak(), () => { ExecuteMarkerAction("MinSearchAction"); });
        }

        protected void InitTraceContextMenuItems()
        {
            var selectedTraceParameter = Data.SafeGet<IIntParameter>("SelectedTrace");

            ContextMenuViewModel.RegisterTracePeakSearchItem(() => SoftpanelResources.Methods.PeakSearch(), () =>
            {
                // The selected marker's trace number is set to the selected trace before the peak
                // search runs, so the search uses the trace the user picked and not the marker's
                // previous one; GetSelectedNumber is 1-based, hence the minus one.
                var curMarkerTraceNumberParameter = (IIntParameter)Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.TraceNumber)[MarkerAdapter.GetSelectedNumber() - 1];
                curMarkerTraceNumberParameter.Value = selectedTraceParameter.Value;

                ExecuteMarkerAction("PeakSearchAction");
            });

            var traceTypeParameterArray = Data.SafeGet<IEnumParameterArray>("Trace Type");
            var traceTypeParamValue = new EnumParamValue(traceTypeParameterArray, 0, typeof(TraceType))
            {
                Modifier = new ValueModifier<ParamValue>((paramValue) =>
                {
                    // The selected trace number is 1-based; trace 1 edits element 0 of the trace
                    // type array.
                    paramValue.ActiveIndex = selectedTraceParameter.Value - 1;
                }, selectedTraceParameter)
            };
            AddValue(traceTypeParamValue);

            ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceClearAndWrite, traceTypeParamValue, TraceType.ClearAndWrite);
            ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceTraceAverage, traceTypeParamValue, TraceType.TraceAverage);
            ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceMaxHold, traceTypeParamValue, TraceType.MaxHold);
            ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceMinHold, traceTypeParamValue, TraceType.MinHold);

            // Combines the update and display flags of one trace into a single Show/Upd/View/Blank
            // choice; its modifier follows the selected trace the same way as the trace type value
            // above.
            var traceViewParamValue = new TraceModeParamValue("TraceViewBlank", 0, _traceUpdateArray, _traceVisibleArray, null)
            {
                Modifier = new ValueModifier<TraceModeParamValue>((paramValue) =>
                {
                    paramValue.ActiveIndex = selectedTraceParameter.Value - 1;
                }, selectedTraceParameter)
            };
            AddValue(traceViewParamValue);
            ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Show), traceViewParamValue, TraceViewBlank.Show);
            ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Upd), traceViewParamValue, TraceViewBlank.Upd);
            ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.View), traceViewParamValue, TraceViewBlank.View);
            ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Blank), traceViewParamValue, TraceViewBlank.Blank);
        }
        #endregion

        #region Events

        protected virtual void OnTraceUpdateChanged()
        {
            for (int i = 0; i < ActualNumberOfTraces; i++)
            {
                // A trace whose update flag is off is frozen: it is drawn dimmed and its X axis is
                // held fixed.
                bool isFrozen = !_traceUpdateArray[i].Value;
                Traces[i].IsDim = isFrozen;
                Traces[i].IsXAxisFixed = isFrozen;
            }

            // Raised once after the loop, so bindings refresh once for all traces.
            NotifyOfPropertyChange(() => Traces);
        }

        protected virtual void OnTraceVisibleChanged()
        {
            for (int i = 0; i < ActualNumberOfTraces; i++)
            {
                // Visibility is copied one to one from the trace display array for each trace
                // below ActualNumberOfTraces.
                Traces[i].IsVisible = _traceVisibleArray[i].Value;
            }

            NotifyOfPropertyChange(() => Traces);
        }
        #endregion


        protected int GetLimitTraceIndex(int indexOfLimitLine)
        {
            return (_numOfResultTraces + indexOfLimitLine);
        }

        protected int GetLimitMarginTraceIndex(int indexOfMarginTrace)
        {
            // Margin traces follow the result traces and limit lines, so margin trace 0 is trace 6
            // + 6 + 0 = 12.
            return (_numOfResultTraces + _numOfLimitLines + indexOfMarginTrace);
        }

        protected int GetLimitExtremaTraceIndex(int indexOfExtremaTrace)
        {
            // Skips results, limits, margins, the amplitude-correction trace and the DRI trace, so
            // limit extrema trace 0 is 6+6+6+1+1+0 = 20.
            return (_numOfResultTraces
                + _numOfLimitLines
                + _numOfLimitMarginLines
                + _numOfAmpcorTrace
                + _numOfDriTrace
                + indexOfExtremaTrace);
        }

        protected int GetMarginExtremaTraceIndex(int indexOfExtremaTrace)
        {
            // Margin extrema follow the limit extrema, so margin extrema trace 5 is 6+6+6+1+1+6+5
            // = 31, the last of the 32 traces.
            return(_numOfResultTraces
                + _numOfLimitLines
                + _numOfLimitMarginLines
                + _numOfAmpcorTrace
                + _numOfDriTrace
                + _numOfLimitExtremaLines
                + indexOfExtremaTrace);
        }

    }
}
