/*
 * Shows a single time-domain trace with markers for the measurement. Initialize fetches the SAM
 * manager, sweep time, sweep points and trace array from Data. It then adds one display trace,
 * maps the marker adapter's keys and wing-type converter, and registers the context menu items.
 * Each UpdateResults call takes the SAM manager's UI sync lock and redraws trace 0 from the trace
 * array. The x axis runs from 0 to the sweep time.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using System.Linq.Expressions;
using Keysight.XFramework.Controls.Infrastructure;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cgsm
{
    [View(typeof(MarkerTraceResultView))]
    public class MarkerTraceResultViewModel : SpectrumTraceResultViewModel
    {
        //SAMManager
        private Agilent.SA.Measurements.SAMManager _samManager;

        //references
        private IDoubleParameter _sweepTime;
        /// <summary>
        /// Together with the sweep time, the point count sets the x spacing of the trace samples in
        /// UpdateTraces.
        /// </summary>
        private IIntParameter _sweepPoints;
        /// <summary>
        /// Only element 0 of this array is drawn.
        /// </summary>
        private SAListParameterArray<double> _traceArray;

        //----------------------------------------------------------------------
        public MarkerTraceResultViewModel(
            IViewDataEx viewData,
            ValuesInfo info,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, info, parent, viewLocator, serviceContext)
        {
            // ResultName is set before Initialize runs, for this type and for any derived type
            // alike.
            ResultName = "Trace";

            if (this.GetType() == typeof(MarkerTraceResultViewModel))
            {
                Initialize(info);
            }
        }

        //----------------------------------------------------------------------
        protected new void Initialize(ValuesInfo info)
        {
            // Initialize hides the base method with new, so a call through a base-typed reference
            // runs only the base version. The base setup runs before anything here reads Data or
            // MarkerAdapter.
            base.Initialize(info);

            // The SAM manager, the sweep time and points the x step is made of, and the trace array
            // come from the measurement's data.
            _samManager = Data.SafeGet<Agilent.SA.Measurements.SAMManager>("SAMManager");
            _sweepTime = Data.SafeGet<ITimeParameter>("Sweep Time");
            _sweepPoints = Data.SafeGet<IIntParameter>("Sweep Points");
            _traceArray = Data.SafeGet<SAListParameterArray<double>>("TraceArray");

            // A single trace at index 0 is created, and UpdateTraces addresses only Traces[0].
            Traces.Add(new DisplayTrace(0));
            InitializeMarkerAdapter();
            InitializeContextMenus();
        }

        //----------------------------------------------------------------------
        private void InitializeMarkerAdapter()
        {
            // When there is no adapter, both the key mapping and the wing converter are skipped.
            if (MarkerAdapter == null)
            {
                return;
            }

            MarkerAdapter.Keys.Function = "MarkerFunctionType";
            MarkerAdapter.Keys.BandRight = "MarkerBandRight";
            MarkerAdapter.Keys.BandLeft = "MarkerBandLeft";
            MarkerAdapter.Keys.FunctionWidth = "MarkerBandSpan";
            // Assigns ConvertWingType as the adapter's converter from the integer band function
            // value to a wing type.
            MarkerAdapter.WingTypeConverter = ConvertWingType;
        }

        //----------------------------------------------------------------------
        private MarkerWingType ConvertWingType(int func)
        {
            // Each BandFunctionMode value maps to the MarkerWingType of the same name. Any value
            // outside these four raises a debug assertion and falls back to Off.
            switch (func)
            {
                case (int)Agilent.SA.Measurements.MarkerDepInfos.BandFunctionMode.Density:
                    return MarkerWingType.Density;
                case (int)Agilent.SA.Measurements.MarkerDepInfos.BandFunctionMode.Power:
                    return MarkerWingType.Power;
                case (int)Agilent.SA.Measurements.MarkerDepInfos.BandFunctionMode.Noise:
                    return MarkerWingType.Noise;
                case (int)Agilent.SA.Measurements.MarkerDepInfos.BandFunctionMode.Off:
                    return MarkerWingType.Off;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown BandFunctionMode type", "Unknown BandFunctionMode type: " + func.ToString());
                    return MarkerWingType.Off;
            }
        }

        //----------------------------------------------------------------------
        private void InitializeContextMenus()
        {
            IParameterArray markerModeArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // One enum value is shared by all marker mode menu items. Its modifier keeps
            // ActiveIndex on the selected marker. Selected markers are numbered from 1, so marker
            // 3 maps to index 2 of the mode array.
            EnumParamValue markerModeValue = new EnumParamValue(markerModeArray, 0, typeof(Agilent.SA.Measurements.MarkerDepInfos.MarkerType), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => 
                {
                    paramValue.ActiveIndex = selectedMarkerParameter.Value - 1; 
                }, selectedMarkerParameter),
            };

            // The value is registered with the view model before the menu items that refer to it
            // are created.
            AddValue(markerModeValue);

            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // Normal, Delta and Band are offered. Each label is supplied through a lambda that
            // returns the enum's GUI name, not through a fixed string.
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Normal, null), markerModeValue, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta, null), markerModeValue, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Band, null), markerModeValue, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Band);

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PeakSearch, () =>
            {
                // Peak search forwards to the "PeakSearchAction" marker action.
                ExecuteMarkerAction("PeakSearchAction");
            });

            // CreateItems is called last, after every item above has been registered.
            ContextMenuViewModel.CreateItems();
        }

        //----------------------------------------------------------------------
        protected override void UpdateResults()
        {
            //---------------------
            // only when the UI is updatable, update data
            //---------------------
            lock (_samManager.UIUpdateSyncRoot)
            {
                // The trace array is read only while the SAM manager's UI update lock is held.
                UpdateTraces();
            }
        }

        //----------------------------------------------------------------------
        private void UpdateTraces()
        {
            // A trace needs at least two values to be drawn; otherwise, including when the value
            // is null, trace 0 is hidden.
            if (_traceArray[0].Value != null && _traceArray[0].Value.Length > 1)
            {
                Traces[0].IsVisible = true;
                // The x step is the sweep time divided by points minus one, starting at x = 0. For
                // example, a 0.01 s sweep with 1001 points gives 0.01 / 1000 = 10 µs per point, so
                // the last point lands at exactly 0.01 s. The point count is passed for both count
                // arguments.
                Traces[0].Update(_traceArray[0].Value, 0, _sweepTime.Value / (_sweepPoints.Value - 1), _sweepPoints.Value, _sweepPoints.Value);
            }
            else
            {
                Traces[0].IsVisible = false;
            }

            // The notification is raised in both branches, so bindings on Traces pick up the
            // visibility change as well as new data.
            NotifyOfPropertyChange(() => Traces);
        }

        //----------------------------------------------------------------------
        protected override double GetXAxisMax()
        {
            // Get the X Axis maximum value from Sweep Time parameter
            ITimeParameter timeParam = Data.SafeGet<ITimeParameter>("Sweep Time");
            // The sweep time is read fresh from Data on each call rather than from the cached
            // _sweepTime field.
            return timeParam.Value;
        }

        //----------------------------------------------------------------------
        protected override double GetXAxisMin()
        {
            return 0;
        }

        /// <summary>
        /// The body is left empty, so a call to this override leaves the x range unchanged.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
        }

        /// <summary>
        /// Builds a window title from the MarkerMeas resource through GetWindowTitle.
        /// </summary>
        private string GetMarkerMeasWindowTitle()
        {
            return GetWindowTitle(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerMeas);
        }
    }
}
