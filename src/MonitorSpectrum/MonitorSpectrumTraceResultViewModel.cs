/*
 * Provides the spectrum trace view model for the monitor spectrum measurement. It creates the
 * display traces and keeps their dimming, fixed x axis, visibility and drawing order in step with
 * the trace update, trace visibility and selected-trace parameters. It also maps marker data keys
 * and band function modes onto the marker adapter and builds the graph's context menu. Initialize
 * runs once, from whichever constructor matches the exact runtime type, and sets up the title,
 * traces, marker adapter and menus in that order. UpdateResults hands three per-trace callbacks to
 * MonitorSpectrumTraceUpdateUtil, which chooses for each trace whether to set its visibility,
 * update it with its label, or update it without one.
 */
using System;
using Xsa.Presentation.Graph;
using Xsa.Presentation.MonitorSpectrum;
using Xsa.Presentation.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Utils;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    [View(typeof(MonitorSpectrumTraceResultView))]
    public class MonitorSpectrumTraceResultViewModel : SpectrumTraceResultViewModel
    {
        public MonitorSpectrumTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, info, parent, viewLocator, serviceContext)
        {
            // Set before the exact-type check, so subclasses get the same result name.
            this.ResultName = "Trace";
            if (this.GetType() == typeof(MonitorSpectrumTraceResultViewModel))
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// Called from the constructor of the exact runtime type, so the virtual InitializeTraces
        /// already sees the subclass's fully constructed state.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            ((ValueMetadataBase)this.WindowTitle).LabelFunc = delegate
            {
                return GetWindowTitle(SoftpanelResources.Methods.Spectrum);
            };
            this.Name.GetFunction = SoftpanelResources.Methods.Spectrum;
            InitializeTraces();
            InitializeMarkerAdapter();
            InitializeContextMenus();
            // Restricts the reference level to dBm units.
            ReferenceLevel.Units = UnitTerminations.DbmOnlyUnits;
        }

        /// <summary>
        /// Initializes the spectrum specific graph.
        /// </summary>
        protected virtual void InitializeTraces()
        {
            AddTraces();
            InitializeTraceUpdate();
            InitializeTraceVisible();
            // After this, changing the selected trace reorders drawing through
            // OnSelectedTraceChanged.
            RegisterSelectedTraceNumberParameter(NameStrings.SelectedTrace, OnSelectedTraceChanged);
        }

        /// <summary>
        /// Adds the traces to the display area.
        /// </summary>
        private void AddTraces()
        {
            // Trace i sits at index i, matching the element index the update, visibility and
            // selection handlers read from the parameter arrays.
            for (int i = 0; i < MonitorSpecMeasurement.TRACE_NUM; ++i)
            {
                Traces.Add(new DisplayTrace(i));
            }
        }

        /// <summary>
        /// Initializes the  trace update.
        /// </summary>
        private void InitializeTraceUpdate()
        {
            AddValue(new DependencyValue(Data, NameStrings.TraceUpdateArray, true, TraceUpdateArray) { ChangedAction = OnTraceUpdateChanged });
        }

        /// <summary>
        /// Every trace is refreshed from its own update flag, since the changed flag may belong
        /// to any trace.
        /// </summary>
        private void OnTraceUpdateChanged()
        {
            for (int i = 0; i < MonitorSpecMeasurement.TRACE_NUM; ++i)
            {
                IBooleanParameter traceUpdate = this.TraceUpdateArray[i];
                // When a trace's update flag is off, the trace is drawn dimmed with its x axis
                // fixed.
                Traces[i].IsDim = !traceUpdate.Value;
                Traces[i].IsXAxisFixed = !traceUpdate.Value;
            }
            // Raised once after the loop so the view redraws all traces together.
            this.NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Initializes the trace visible.
        /// </summary>
        private void InitializeTraceVisible()
        {
            AddValue(new DependencyValue(Data, NameStrings.TraceVisibleArray, true, TraceVisibleArray) { ChangedAction = OnTraceVisibleChanged });
        }

        /// <summary>
        /// As with the update flag, every trace takes the visibility value from its own flag.
        /// </summary>
        private void OnTraceVisibleChanged()
        {
            for (int i = 0; i < MonitorSpecMeasurement.TRACE_NUM; ++i)
            {
                IBooleanParameter traceVisibility = this.TraceVisibleArray[i];
                Traces[i].IsVisible = traceVisibility.Value;
            }
            this.NotifyOfPropertyChange(() => Traces);
        }

        private void OnSelectedTraceChanged()
        {
            for (int i = 0; i < MonitorSpecMeasurement.TRACE_NUM; ++i)
            {
                // The selected trace gets a ZIndex equal to the trace count, which is above every
                // other index, so it is drawn on top. For example, with three traces and trace 1
                // selected, the ZIndex values become 0, 3 and 2.
                if (i == SelectedTraceIndex)
                {
                    Traces[i].ZIndex = this.Traces.Count;
                }
                else
                {
                    Traces[i].ZIndex = i;
                }
            }
        }

        /// <summary>
        /// Sets up the IConfigurableView interface and maps the Adapter's interface to the DataKeys for the
        /// GPSA engine interface
        /// </summary>
        private void InitializeMarkerAdapter()
        {
            // Without an adapter, no keys or wing converter are mapped.
            if (MarkerAdapter == null)
            {
                return;
            }
            this.MarkerAdapter.Keys.Function = NameStrings.MarkerFunctionType;
            this.MarkerAdapter.Keys.BandRight = NameStrings.MarkerBandRight;
            this.MarkerAdapter.Keys.BandLeft = NameStrings.MarkerBandLeft;
            this.MarkerAdapter.Keys.FunctionWidth = NameStrings.MarkerBandSpan;
            this.MarkerAdapter.WingTypeConverter = this.ConvertWingType;
        }

        /// <summary>
        /// Converts the band function integer into a wing type. An unknown value raises a debug
        /// assertion and falls back to Off.
        /// </summary>
        private MarkerWingType ConvertWingType(int func)
        {
            switch ((BandFunctionMode)func)
            {
                case BandFunctionMode.Density:
                    return MarkerWingType.Density;
                case BandFunctionMode.Power:
                    return MarkerWingType.Power;
                case BandFunctionMode.Noise:
                    return MarkerWingType.Noise;
                case BandFunctionMode.Off:
                    return MarkerWingType.Off;
                default:
                    AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(),
                        false, "Unknown BandFunctionMode type", "Unknown BandFunctionMode type: " + func);
                    return MarkerWingType.Off;
            }
        }

        private void InitializeContextMenus()
        {
            // add MarkerType menu
            var markerModeParam = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // The modifier sets ActiveIndex to the selected marker number minus one, turning the
            // one-based marker number into a zero-based array element. For example, marker 1 edits
            // element 0. The selected marker parameter is passed in alongside as a dependency.
            EnumParamValue markerModeEnumValue = new EnumParamValue(markerModeParam, 0, typeof(MarkerType), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
            };

            this.AddValue(markerModeEnumValue);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            // All three marker mode items share markerModeEnumValue, so each one sets the mode of
            // the currently selected marker.
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.Normal.GetGuiName(), markerModeEnumValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.Delta.GetGuiName(), markerModeEnumValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.Span.GetGuiName(), markerModeEnumValue, MarkerType.Span);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));

            // Runs after every registration, so all the registered items are included when the
            // menu items are built.
            ContextMenuViewModel.CreateItems();
        }

        protected override void Refresh()
        {
            base.Refresh();
            this.NotifyOfPropertyChange(() => Traces);
        }

        protected override void UpdateResults()
        {
            var resultInterface = Measurement.GetInterface<IMonitorSpectrumResultTrace>();
            // The utility decides per trace which callback runs. It receives the result holders
            // and the data store, from which it reads the trace state.
            MonitorSpectrumTraceUpdateUtil.UpdateResult(this.UpdateTraceVisibility, this.UpdateTraceWithOnePoint, this.UpdateTrace, resultInterface.ResultTraceHolders, this.Data);
        }

        private void UpdateTraceVisibility(int i, bool visibility)
        {
            this.Traces[i].IsVisible = visibility;
        }

        private void UpdateTrace(int i)
        {
            var resultInterface = Measurement.GetInterface<IMonitorSpectrumResultTrace>();
            var amplitudes = Data.SafeGet<SAListParameterArray<float>>("ResultTraceArray");
            // The full update also refreshes the trace label. The one-point path below skips the
            // label and updates only the amplitudes and the valid point count.
            this.Traces[i].LabelText = MonitorSpectrumTraceUpdateUtil.GetTraceAnnotationLabel(i, this.Data);
            // Only the first ValidNumberOfPoints values of this trace's amplitude list are drawn.
            this.Traces[i].Update(amplitudes[i].Value, resultInterface.ResultTraceHolders[i].ValidNumberOfPoints);
        }

        private void UpdateTraceWithOnePoint(int i)
        {
            var resultInterface = Measurement.GetInterface<IMonitorSpectrumResultTrace>();
            var amplitudes = Data.SafeGet<SAListParameterArray<float>>("ResultTraceArray");
            this.Traces[i].Update(amplitudes[i].Value, resultInterface.ResultTraceHolders[i].ValidNumberOfPoints);
        }

        /// <summary>
        /// Both array properties look the parameter up in Data on every access instead of caching
        /// it.
        /// </summary>
        private IBooleanParameterArray TraceUpdateArray
        {
            get
            {
                return Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateArray);
            }
        }

        private IBooleanParameterArray TraceVisibleArray
        {
            get
            {
                return Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceVisibleArray);
            }
        }
        #region for "Setting Sweep" view
        protected override void AddSweepAnnotationViewValue(NumericParamValue paramValue, string bafUIKey, string sweepTypeKey, string annotationKey, ValuesInfo info)
        {
            // The annotation built by the shared sweep panel helper is kept in _sweepAnnot.
            this._sweepAnnot = SweepPanelUtils.AddSweepAnnotationViewValue(Data, paramValue, bafUIKey, sweepTypeKey, annotationKey, info, this);
        }

        protected override void AddSweepPointViewValue(string sweepPointKey)
        {
            SweepPanelUtils.AddSweepPointViewValue(Data, sweepPointKey, this);
        }

        protected override bool IsFftMode(IEnumParameter sweepType)
        {
            // FFT mode is decided by the shared helper from the sweep type parameter.
            return SweepPanelUtils.IsFftMode(sweepType);
        }
        #endregion
    }
}
