/*
 * Displays a time-domain graph with up to two traces, labelled Modulation and Switching, taken
 * from the ResultTraceArray parameter and spread evenly over the actual sweep time. The x-axis
 * range comes from a reference value, a scale per division and a reference position, and both the
 * start/stop annotations and the base graph read that range through GetXAxisMin and GetXAxisMax.
 * Computed values also give the positions and visibility of vertical lines from the
 * ModulationSection array, and Initialize registers marker context menu items. Initialize must
 * finish before any of these values are evaluated, because it fills the parameter fields they
 * read.
 */
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Types;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using ParamValue=Keysight.XFramework.Presentation.ParamValue;
using Agilent.SA.Vsa;
using Xsa.Presentation.Meas.Orfs;

namespace Xsa.Presentation.Orfs
{
    [View(typeof (OrfsSingleOffsetTraceView))]
    public class OrfsSingleOffsetTraceViewModel : GeneralTraceResultViewModel
    {
        #region Declarations
        /// <summary>
        /// Each property below casts the entry of the same name that Initialize or
        /// AddModulationSectionLines adds with AddValue, so reading one before Initialize has run
        /// fails the lookup.
        /// </summary>
        public ComputedValue<string> XStartAnnotation
        {
            get { return (ComputedValue<string>) Values["XStartAnnotation"]; }
        }

        public ComputedValue<string> XStopAnnotation
        {
            get { return (ComputedValue<string>)Values["XStopAnnotation"]; }
        }

        public ComputedValue<double> ModStartLinePos
        {
            get { return (ComputedValue<double>)Values["ModStartLinePos"]; }
        }

        public ComputedValue<double> ModStopLinePos
        {
            get { return (ComputedValue<double>)Values["ModStopLinePos"]; }
        }

        public ComputedValue<bool> ModLineVisible
        {
            get { return (ComputedValue<bool>)Values["ModLineVisible"]; }
        }

        public ComputedValue<double> FastModStartLinePos
        {
            get { return (ComputedValue<double>)Values["FastModStartLinePos"]; }
        }

        public ComputedValue<double> FastModStopLinePos
        {
            get { return (ComputedValue<double>)Values["FastModStopLinePos"]; }
        }

        public ComputedValue<bool> FastModLineVisible
        {
            get { return (ComputedValue<bool>)Values["FastModLineVisible"]; }
        }

        /// <summary>
        /// The axis spans ten divisions, so the visible time width is ten times the scale per
        /// division.
        /// </summary>
        private const int NumberOfXAxisDivisions = 10;

        /// <summary>
        /// These are set in Initialize and read by GetXAxisMin, GetXAxisMax and the annotation
        /// functions.
        /// </summary>
        private IDoubleParameter _xScalePerDiv;
        private IDoubleParameter _xRefValue;
        private IEnumParameter _xRefPosition;

        private NumericConverter _timeAnnotationConverter;
        #endregion Declarations

        public OrfsSingleOffsetTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent,
                                              Locator locator,
                                              ServiceContext serviceContext) :
                                                  base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";

            // The exact-type check means Initialize runs here only for this class itself; a
            // subclass constructor skips it, so a subclass that needs this setup has to call
            // Initialize itself.
            if(GetType() == typeof(OrfsSingleOffsetTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.SingleOffsetGraph);
            Name.GetFunction = SoftpanelResources.Methods.SingleOffsetGraph;

            // Two traces are created, and UpdateResults relies on that count: index 0 holds
            // modulation data and index 1 holds switching data.
            for(int i = 0; i < 2; ++i)
            {
                Traces.Add(new DisplayTrace(i));
            }

            _xScalePerDiv = Data.SafeGet<IDoubleParameter>("XScalePerDivRfEnv");
            _xRefValue = Data.SafeGet<IDoubleParameter>("XRefValueRfEnv");
            _xRefPosition = Data.SafeGet<IEnumParameter>("XRefPosRfEnv");

            // This runs before the annotation values are added, which read the parameters fetched
            // just above.
            AddXScaleParamValues(info);

            _timeAnnotationConverter = new NumericConverter(new Units("s,ms,us,ns"), 2);

            // Each annotation value names the parameters it depends on, so the text is recomputed
            // whenever the reference value, scale or reference position changes. The stop
            // annotation also lists the actual sweep time.
            AddValue(new ComputedValue<string>(Data, "XStartAnnotation", true, _xRefValue, _xScalePerDiv, _xRefPosition)
            {
                GetFunction = () => GetTimeAnnotation(GetXAxisMin())
            });

            ITimeParameter actSweepTime = Data.SafeGet<ITimeParameter>("ActualSweepTime");

            AddValue(
                new ComputedValue<string>(Data, "XStopAnnotation", true, _xRefValue, _xScalePerDiv, _xRefPosition,
                                          actSweepTime)
                {
                    GetFunction = () => GetTimeAnnotation(GetXAxisMax())
                });
            AddModulationSectionLines();
            InitializeContextMenus();
        }

        private void AddModulationSectionLines()
        {
            var modulationSection = Data.SafeGet<ITimeParameterArray>("ModulationSection");

            // Element 1 of ModulationSection gives the start line. Element 2 is added to element 1
            // for the stop line and to element 0 for the fast stop line.
            AddValue(new ComputedValue<double>(Data, "ModStartLinePos", true, modulationSection[1]){  GetFunction = () => modulationSection[1].Value });
            AddValue(new ComputedValue<double>(Data, "ModStopLinePos", true, modulationSection[1], modulationSection[2]) {  GetFunction = () => modulationSection[1].Value + modulationSection[2].Value });
            AddValue(new ComputedValue<double>(Data, "FastModStartLinePos", true, modulationSection[0]) { GetFunction = () => modulationSection[0].Value });
            AddValue(new ComputedValue<double>(Data, "FastModStopLinePos", true, modulationSection[0], modulationSection[2]) { GetFunction = () => modulationSection[0].Value + modulationSection[2].Value });

            var measType = Data.SafeGet<IEnumParameter>("MeasType");
            // The modulation lines are hidden only for switching measurement types.
            AddValue(new ComputedValue<bool>(Data, "ModLineVisible", true, measType) { GetFunction = () => !OrfsUtil.IsSwitchingMeasType((MeasType)measType.Value) });

            // The local variable's name does not match what it holds: it reads the FastAverage
            // flag. The fast lines show only when that flag is on and the measurement type is a
            // modulation type.
            var modLineVisible = Data.SafeGet<IBooleanParameter>("FastAverage");
            AddValue(new ComputedValue<bool>(Data, "FastModLineVisible", true, modLineVisible, measType) { GetFunction = () => OrfsUtil.IsModulationMeasType((MeasType)measType.Value) && modLineVisible.Value });
        }

        private void AddXScaleParamValues(ValuesInfo info)
        {
            var refValue = new NumericParamValue(Data, "XScaleRef", info.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Units = UnitTerminations.TimeUnits
            };
            AddValue(refValue);

            var scalePerDiv = new NumericParamValue(Data, "XScalePerDiv", info.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                Units = UnitTerminations.TimeUnits
            };
            AddValue(scalePerDiv);

            // The reference position value is added only when the key map entry resolves to an
            // enum parameter. UpdateXRangeOverride later casts this entry from Values.
            var refPos = Data[info.KeyMap["XScaleRefPos"]] as IEnumParameter;
            if(refPos != null)
            {
                var value = new EnumParamValue(refPos, null, "XScaleRefPos");
                value.LabelFunc = SoftpanelResources.Methods.ReferencePosition;
                AddValue(value);
            }

            var autoScale = new BooleanParamValue(Data, "XScaleAuto", info.KeyMap, BoolLabelType.OnOff);
            // The initial label type is the reverse of the one passed to the constructor.
            autoScale.InitLabelType = BoolLabelType.OffOn;
            autoScale.LabelFunc = SoftpanelResources.Methods.AutoScaling;
            AddValue(autoScale);
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new OrfsMarkerAdapter(viewData);
        }

        /// <summary>
        /// Runs only when the x start and stop values exist. The utility turns the requested start
        /// and stop times back into a reference value and a scale per division, using the current
        /// reference position.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            if(IsXStartAndXStopExisting())
            {
                var xScaleRef = (NumericParamValue)Values["XScaleRef"];
                var xScalePerDiv = (NumericParamValue)Values["XScalePerDiv"];
                var xRefPos = (EnumParamValue)Values["XScaleRefPos"];
                OrfsXScaleUtil.UpdateXRefLevelAndXScalePerDiv(xScaleRef, xScalePerDiv, xRefPos, xStart, xStop);
            }
        }

        protected override void Refresh()
        {
            base.Refresh();

            // Raising a change for Traces makes the view redraw both traces after the base
            // refresh.
            NotifyOfPropertyChange(() => Traces);
        }

        #region Results

        protected override void UpdateResults()
        {
            // The sweep time is read before the null check, so the ActualSweepTime parameter must
            // exist even when no trace data is present.
            var actSweepTime = Data.SafeGet<ITimeParameter>("ActualSweepTime").Value;
            var xAxisValue = Data.SafeGet<SAListParameterArray<double>>("ResultTraceArray");

            if(xAxisValue != null)
            {
                var measTypeParam = Data.SafeGet<IEnumParameter>("MeasType");
                var measType = (MeasType) measTypeParam.Value;

                    // A trace is shown only when its array is non-null and the measurement type
                    // includes its kind. The combined modulation-and-switching type shows both
                    // traces.
                    if (xAxisValue[0].Value != null && (OrfsUtil.IsModulationMeasType(measType) || OrfsUtil.IsModulationAndSwitching(measType)))
                    {
                        Traces[0].IsVisible = true;
                        Traces[0].LabelText = "Modulation";

                        // Points are spaced evenly from 0 to the sweep time. For example, 1001
                        // points over a 0.5 s sweep give an xDelta of 0.5 / 1000 = 0.5 ms, so the
                        // last point falls at 0.5 s.
                        int numPoints = xAxisValue[0].Value.Length;
                        double count = (numPoints - 1);
                        double xDelta = actSweepTime / count;
                        double xStart = 0;

                        Traces[0].Update(xAxisValue[0].Value, xStart, xDelta, xAxisValue[0].Value.Length);
                        // Z-order 2 draws the modulation trace above the switching trace, which is
                        // at 1.
                        Traces[0].ZIndex = 2;
                    }
                    else
                    {
                        Traces[0].IsVisible = false;
                    }

                    if (xAxisValue[1].Value != null && (OrfsUtil.IsSwitchingMeasType(measType) || OrfsUtil.IsModulationAndSwitching(measType)))
                    {
                        Traces[1].IsVisible = true;
                        Traces[1].LabelText = "Switching";

                        int numPoints = xAxisValue[1].Value.Length;
                        double count = (numPoints - 1);
                        double xDelta = actSweepTime / count;
                        double xStart = 0;

                        Traces[1].Update(xAxisValue[1].Value, xStart, xDelta, xAxisValue[1].Value.Length);
                        Traces[1].ZIndex = 1;
                    }
                    else
                    {
                        Traces[1].IsVisible = false;
                    }
            }
            else
            {
                Traces[0].IsVisible = false;
                Traces[1].IsVisible = false;
            }

            // Visibility and data changes on the individual traces reach the view only through
            // this notification.
            NotifyOfPropertyChange(() => Traces);
        }

        #endregion

        protected override double GetXAxisMin()
        {
            // The reference position is where the reference value sits on the screen. For example,
            // with 1 ms per division and a 5 ms reference value, Left gives 5 ms, Center gives 5 −
            // 10 × 1 / 2 = 0 ms, and Right gives 5 − 10 = −5 ms. Any value not listed falls back
            // to Left.
            XRefPositionIQ refPos = (XRefPositionIQ)_xRefPosition.Value;
            switch (refPos)
            {
                case XRefPositionIQ.Left:
                    return _xRefValue.Value;
                case XRefPositionIQ.Center:
                    return _xRefValue.Value - (_xScalePerDiv.Value * NumberOfXAxisDivisions / 2);
                case XRefPositionIQ.Right:
                    return _xRefValue.Value - (_xScalePerDiv.Value * NumberOfXAxisDivisions);
                default:
                    return _xRefValue.Value;
            }
        }

        protected override double GetXAxisMax()
        {
            // This mirrors GetXAxisMin, so max minus min is always ten divisions. With 1 ms per
            // division and a 5 ms reference value, Left gives 15 ms, Center gives 10 ms and Right
            // gives 5 ms.
            XRefPositionIQ refPos = (XRefPositionIQ)_xRefPosition.Value;
            switch (refPos)
            {
                case XRefPositionIQ.Left:
                    return _xRefValue.Value + (_xScalePerDiv.Value * NumberOfXAxisDivisions);
                case XRefPositionIQ.Center:
                    return _xRefValue.Value + (_xScalePerDiv.Value * NumberOfXAxisDivisions / 2);
                case XRefPositionIQ.Right:
                    return _xRefValue.Value;
                default:
                    return _xRefValue.Value + (_xScalePerDiv.Value * NumberOfXAxisDivisions);
            }
        }

        private void SetXRange()
        {
            double xMin;
            double xMax;
            var timeSpan = _xScalePerDiv.Value * NumberOfXAxisDivisions;
            XRefPositionIQ refPos = (XRefPositionIQ)_xRefPosition.Value;
            switch (refPos)
            {
                case XRefPositionIQ.Left:
                    xMin = _xRefValue.Value;
                    xMax = timeSpan;
                    break;
                case XRefPositionIQ.Center:
                    xMin = _xRefValue.Value - timeSpan / 2;
                    xMax = timeSpan;
                    break;
                case XRefPositionIQ.Right:
                    xMin = _xRefValue.Value - timeSpan;
                    xMax = timeSpan;
                    break;
                default:
                    xMin = _xRefValue.Value;
                    xMax = timeSpan;
                    break;
            }
        }

        #region Context Menus and Buttons
        private void InitializeContextMenus()
        {
            var markerModeParam = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // The modifier points the marker mode array at the selected marker. The selected
            // marker number is one-based, so 1 is subtracted to reach the zero-based array index.
            var markerModeValue = new EnumParamValue(markerModeParam, 0, typeof(MarkerType), null)
                                  {
                                      Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
                                  };
            AddValue(markerModeValue);

            // Items must be registered before CreateItems builds the menu. Each marker-mode item
            // sets the shared marker mode value to its MarkerType.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal, null), markerModeValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta, null), markerModeValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.BandPower, null), markerModeValue, MarkerType.BandPower);
            // The peak search item runs the marker action named PeakSearchAction.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.CreateItems();
        }

        #endregion Context Menus and Buttons

        #region Helpers
        private string GetTimeAnnotation(double value)
        {
            // An exact zero is returned as a fixed string instead of going through the converter.
            // Every other value is formatted by the converter, which was built with time units
            // from seconds down to nanoseconds and a precision argument of 2.
            if(value == 0)
            {
                return "0.0000 s";
            }

            return _timeAnnotationConverter.ConvertToString(value);
        }
        #endregion
    }
}
