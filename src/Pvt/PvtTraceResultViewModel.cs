/*
 * Builds the view model behind a power-versus-time trace graph on top of
 * GeneralTraceResultViewModel. Initialize drives setup in a fixed order. InitializeData looks up
 * measurement parameters by KeyMap name. The Add methods then wrap those parameters as named view
 * values: X-axis annotations, trigger, burst and ramp marker lines, and dependency values that
 * refresh the display. UpdateResults copies the RF envelope, max-hold, min-hold and upper limit
 * mask arrays into the DisplayTrace list when a derived class allows it. X-axis changes flow
 * through the shared _xAxisUtil, which both the annotations and the axis overrides read.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Dsp;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Measurements;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    [ViewAttribute(typeof(PvtTraceResultView))]
    public abstract partial class PvtTraceResultViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// Supplies the graph title text; Initialize uses it both for the window title label and as
        /// the getter of Name, so the two stay in step.
        /// </summary>
        internal Func<string> _graphTitleFunc;
        /// <summary>
        /// Measurement parameters fetched in InitializeData. Each stays null when its key is absent
        /// from the KeyMap, which is why every later use is guarded by a null check or a derived
        /// CanUpdateTrace.
        /// </summary>
        protected SAListParameter<float> _rfEnvelopeTrace;
        protected SAListParameter<float> _maxHoldTrace;
        protected SAListParameter<float> _minHoldTrace;
        protected SAListParameter<float> _upperLimitMaskTrace;
        protected SAListParameter<float> _lowerLimitMaskTrace;
        protected SAListParameter<float> _offPowerLimitMaskTrace;
        protected IBooleanParameter _maxHoldState;
        protected IBooleanParameter _minHoldState;
        protected IBooleanParameter _allowToShowLimitMask;
        protected ITimeParameter _sampleInterval;
        protected ITimeParameter _triggerTime;
        protected ITimeParameter _burstStartTime;
        protected ITimeParameter _burstStopTime;
        protected ITimeParameter _rampUpStartTime;
        protected ITimeParameter _rampUpStopTime;
        protected ITimeParameter _rampDownStartTime;
        protected ITimeParameter _rampDownStopTime;
        protected IBooleanParameter _triggerLineState;
        protected IBooleanParameter _burstLineState;
        protected IBooleanParameter _rampLineState;
        protected IBooleanParameter _limitMaskState;
        protected IEnumParameter _ifFilterType;
        /// <summary>
        /// X-axis scale parameters, set in AddAnnotationValue rather than InitializeData; all three
        /// feed _xAxisUtil and the left and right annotation rows.
        /// </summary>
        protected IDoubleParameter _xRefLevelData;
        protected IDoubleParameter _xScalePerDivData;
        protected IEnumParameter _xRefPositionData;
        /// <summary>
        /// Created in AddAnnotationValue and used afterwards by the annotation getters,
        /// GetXAxisMin, GetXAxisMax and UpdateXRangeOverride. Those members therefore depend on
        /// AddAnnotationValue having run first.
        /// </summary>
        private XAxisTimeDomain _xAxisUtil;

        /// <summary>
        /// Count of DisplayTrace objects that Initialize creates. UpdateResults fills index 0 with
        /// the envelope, 1 with max hold, 2 with min hold and 3 with the upper limit mask, but only
        /// for indexes below this count. For example, a value of 2 draws the envelope and max hold
        /// only.
        /// </summary>
        protected virtual int TotalTraceNum { get; set; }

        /// <summary>
        /// Each of these properties looks up the view value registered under the same name by the
        /// Add methods and casts it. The cast throws InvalidCastException if a value of a different
        /// type was registered under that name.
        /// </summary>
        public ComputedValue<string> XLeftRow1Value => ((ComputedValue<string>)(base.Values["XLeftRow1Value"]));

        public NumericParamValue XLeftRow2Value => ((NumericParamValue)(base.Values["XLeftRow2Value"]));

        public NumericParamValue XLeftPopup1 => ((NumericParamValue)(base.Values["XLeftPopup1"]));

        public NumericParamValue XLeftPopup2 => ((NumericParamValue)(base.Values["XLeftPopup2"]));

        public BooleanParamValue XLeftPopup2Toggle => ((BooleanParamValue)(base.Values["XLeftPopup2Toggle"]));

        public NumericParamValue XCenterRow1Value => ((NumericParamValue)(base.Values["XCenterRow1Value"]));

        public ComputedValue<string> XCenterRow2Value => ((ComputedValue<string>)(base.Values["XCenterRow2Value"]));

        public NumericParamValue XCenterPopup1 => ((NumericParamValue)(base.Values["XCenterPopup1"]));

        public ComputedValue<string> XRightRow1Value => ((ComputedValue<string>)(base.Values["XRightRow1Value"]));

        public ComputedValue<string> XRightRow2Value => ((ComputedValue<string>)(base.Values["XRightRow2Value"]));

        public NumericParamValue XRightPopup1 => ((NumericParamValue)(base.Values["XRightPopup1"]));

        public ComputedValue<double> TriggerLineLevel => ((ComputedValue<double>)(base.Values["TriggerLineLevel"]));

        public ComputedValue<bool> TriggerLineVisible => ((ComputedValue<bool>)(base.Values["TriggerLineVisible"]));

        public ComputedValue<Color> TriggerLineColor => ((ComputedValue<Color>)(base.Values["TriggerLineColor"]));

        public ComputedValue<double> BurstStartLineLevel => ((ComputedValue<double>)(base.Values["BurstStartLineLevel"]));

        public ComputedValue<bool> BurstStartLineVisible => ((ComputedValue<bool>)(base.Values["BurstStartLineVisible"]));

        public ComputedValue<double> BurstStopLineLevel => ((ComputedValue<double>)(base.Values["BurstStopLineLevel"]));

        public ComputedValue<bool> BurstStopLineVisible => ((ComputedValue<bool>)(base.Values["BurstStopLineVisible"]));

        public ComputedValue<Color> BurstLineColor => ((ComputedValue<Color>)(base.Values["BurstLineColor"]));

        public ComputedValue<double> RampUpStartLineLevel => ((ComputedValue<double>)(base.Values["RampUpStartLineLevel"]));

        public ComputedValue<bool> RampUpStartLineVisible => ((ComputedValue<bool>)(base.Values["RampUpStartLineVisible"]));

        public ComputedValue<double> RampUpStopLineLevel => ((ComputedValue<double>)(base.Values["RampUpStopLineLevel"]));

        public ComputedValue<bool> RampUpStopLineVisible => ((ComputedValue<bool>)(base.Values["RampUpStopLineVisible"]));

        public ComputedValue<double> RampDownStartLineLevel => ((ComputedValue<double>)(base.Values["RampDownStartLineLevel"]));

        public ComputedValue<bool> RampDownStartLineVisible => ((ComputedValue<bool>)(base.Values["RampDownStartLineVisible"]));

        public ComputedValue<double> RampDownStopLineLevel => ((ComputedValue<double>)(base.Values["RampDownStopLineLevel"]));

        public ComputedValue<bool> RampDownStopLineVisible => ((ComputedValue<bool>)(base.Values["RampDownStopLineVisible"]));

        public ComputedValue<Color> RampLineColor => ((ComputedValue<Color>)(base.Values["RampLineColor"]));

        /// <summary>
        /// The graph title is passed as a delegate, so the label is re-evaluated each time it is
        /// read rather than fixed at construction.
        /// </summary>
        public PvtTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
          : base(viewData, info, parent, locator, serviceContext)
        {
            _graphTitleFunc = graphTitleFunc;
            // Setup runs here only when the runtime type is exactly this class. Because the class
            // is abstract, any instance is a derived type, and that type has to call Initialize
            // itself. That way its own state, such as TotalTraceNum, is ready before the virtual
            // setup methods run.
            if (GetType() == typeof(PvtTraceResultViewModel))
                Initialize(ValuesInfo);
        }

        /// <summary>
        /// The order matters. InitializeData must fill the parameter fields before AddLinesValue
        /// and AddGraphRefreshActionValues test them for null, and AddAnnotationValue must create
        /// _xAxisUtil before anything asks for the axis range. TotalTraceNum is read only once,
        /// here, so changing it later does not add or remove traces.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            InitializeData(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(_graphTitleFunc);
            Name.GetFunction = _graphTitleFunc;
            for (int index = 0; index < TotalTraceNum; ++index)
                Traces.Add(new Xsa.Presentation.Graph.DisplayTrace(index));
            AddAnnotationValue(info);
            AddLinesValue();
            AddGraphRefreshActionValues();
            InitializeContextMenus();
        }

        /// <summary>
        /// Each key is optional. When a key is present, its KeyMap entry gives the name to fetch
        /// from Data; when it is missing, the matching field keeps its previous value, which is
        /// null on first use. A derived class can override this to read more keys, and it should
        /// call this version to keep these fields filled.
        /// </summary>
        protected virtual void InitializeData(ValuesInfo info)
        {
            IDictionary<string, string> keyMap = info.KeyMap;
            if (keyMap.ContainsKey("SampleInterval"))
                _sampleInterval = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["SampleInterval"]);
            if (keyMap.ContainsKey("RfEnvelopeTrace"))
                _rfEnvelopeTrace = base.Data.SafeGet<SAListParameter<float>>(keyMap["RfEnvelopeTrace"]);
            if (keyMap.ContainsKey("IFFilterShape"))
                _ifFilterType = base.Data.SafeGet<IEnumParameter>(keyMap["IFFilterShape"]);
            if (keyMap.ContainsKey("MaxHoldTrace"))
                _maxHoldTrace = base.Data.SafeGet<SAListParameter<float>>(keyMap["MaxHoldTrace"]);
            if (keyMap.ContainsKey("MinHoldTrace"))
                _minHoldTrace = base.Data.SafeGet<SAListParameter<float>>(keyMap["MinHoldTrace"]);
            if (keyMap.ContainsKey("MaxHoldState"))
                _maxHoldState = (IBooleanParameter)base.Data.SafeGet<IBooleanParameter>(keyMap["MaxHoldState"]);
            if (keyMap.ContainsKey("MinHoldState"))
                _minHoldState = (IBooleanParameter)base.Data.SafeGet<IBooleanParameter>(keyMap["MinHoldState"]);
            if (keyMap.ContainsKey("UpperLimitMaskTrace"))
                _upperLimitMaskTrace = base.Data.SafeGet<SAListParameter<float>>(keyMap["UpperLimitMaskTrace"]);
            if (keyMap.ContainsKey("LowerLimitMaskTrace"))
                _lowerLimitMaskTrace = base.Data.SafeGet<SAListParameter<float>>(keyMap["LowerLimitMaskTrace"]);
            if (keyMap.ContainsKey("AllowToShowLimitMask"))
                _allowToShowLimitMask = (IBooleanParameter)base.Data.SafeGet<IBooleanParameter>(keyMap["AllowToShowLimitMask"]);
            if (keyMap.ContainsKey("TriggerTime"))
                _triggerTime = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["TriggerTime"]);
            if (keyMap.ContainsKey("BurstStart"))
                _burstStartTime = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["BurstStart"]);
            if (keyMap.ContainsKey("BurstStop"))
                _burstStopTime = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["BurstStop"]);
            if (keyMap.ContainsKey("RampUpStart"))
                _rampUpStartTime = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["RampUpStart"]);
            if (keyMap.ContainsKey("RampUpStop"))
                _rampUpStopTime = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["RampUpStop"]);
            if (keyMap.ContainsKey("RampDownStart"))
                _rampDownStartTime = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["RampDownStart"]);
            if (keyMap.ContainsKey("RampDownStop"))
                _rampDownStopTime = (ITimeParameter)base.Data.SafeGet<ITimeParameter>(keyMap["RampDownStop"]);
            if (keyMap.ContainsKey("TriggerLineState"))
                _triggerLineState = (IBooleanParameter)base.Data.SafeGet<IBooleanParameter>(keyMap["TriggerLineState"]);
            if (keyMap.ContainsKey("BurstLineState"))
                _burstLineState = (IBooleanParameter)base.Data.SafeGet<IBooleanParameter>(keyMap["BurstLineState"]);
            if (keyMap.ContainsKey("RampLineState"))
                _rampLineState = (IBooleanParameter)base.Data.SafeGet<IBooleanParameter>(keyMap["RampLineState"]);
            // The early return only skips the last lookup; it behaves the same as the if blocks
            // above.
            if (!keyMap.ContainsKey("LimitMaskState"))
                return;
            _limitMaskState = (IBooleanParameter)base.Data.SafeGet<IBooleanParameter>(keyMap["LimitMaskState"]);
        }

        /// <summary>
        /// Registers the X-axis annotation values. Reference value and scale per div are shown
        /// directly, and the left and right row values are computed from the axis range. The
        /// remaining popup and row values are registered only when the KeyMap names them.
        /// </summary>
        protected virtual void AddAnnotationValue(ValuesInfo info)
        {
            IDictionary<string, string> keyMap = info.KeyMap;
            // The 'as' cast yields null when the misc item is not a Dictionary<int,int>, and
            // XAxisTimeDomain then receives null for its position map.
            Dictionary<int, int> dictionary = (info.MiscItems)["XRefPosMapKey"] as Dictionary<int, int>;
            if (keyMap.ContainsKey("XScaleRef"))
            {
                _xRefLevelData = (IDoubleParameter)base.Data.SafeGet<IDoubleParameter>(keyMap["XScaleRef"]);
                NumericParamValue numericParamValue = new NumericParamValue((IParameter)_xRefLevelData);
                numericParamValue.LabelFunc = () => SoftpanelResources.Methods.RefValue();
                numericParamValue.Units = UnitTerminations.TimeUnits;
                // The reference value is registered under its parameter rather than under a KeyMap
                // name.
                AddValue((IViewValue)numericParamValue);
            }
            if (keyMap.ContainsKey("XScalePerDiv"))
            {
                _xScalePerDivData = (IDoubleParameter)base.Data.SafeGet<IDoubleParameter>(keyMap["XScalePerDiv"]);
                NumericParamValue numericParamValue = new NumericParamValue((IParameter)_xScalePerDivData);
                numericParamValue.LabelFunc = () => SoftpanelResources.Methods.ScalePerDiv();
                numericParamValue.Units = UnitTerminations.TimeUnits;
                AddValue((IViewValue)numericParamValue);
            }
            // This watcher exists only when both scale parameters were found. A change to either
            // one then runs OnUpdateXRange, so the graph properties and traces follow the new
            // axis.
            if (_xRefLevelData != null && _xScalePerDivData != null)
            {
                DependencyValue dependencyValue = new DependencyValue(base.Data, "UpdateTrace", true, _xRefLevelData, _xScalePerDivData);
                dependencyValue.ChangedAction = new Action(OnUpdateXRange);
                AddValue((IViewValue)dependencyValue);
            }
            if (keyMap.ContainsKey("XScaleRefPos"))
                _xRefPositionData = base.Data.SafeGet<IEnumParameter>(keyMap["XScaleRefPos"]);
            // Built even when some scale parameters are null, so GetXAxisMin and GetXAxisMax are
            // always callable after this point.
            _xAxisUtil = new XAxisTimeDomain(_xRefLevelData, _xScalePerDivData, _xRefPositionData, dictionary, 10);
            // The annotation object is captured by the getter closures below, so the left and
            // right rows share one formatter.
            XAxisTimeAnnotation xAxisAnnot = new XAxisTimeAnnotation(3);
            // Frequency units apply to the bandwidth values (XLeftRow2Value, XLeftPopup2) and time
            // units to the scale values. The two direct parameter values above use
            // UnitTerminations.TimeUnits instead.
            Units frequencyUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            Units timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            // The left annotation shows the axis minimum from _xAxisUtil. It is registered only
            // when all three scale parameters exist, and it depends on them, so any of them
            // changing re-evaluates the text.
            if (_xRefLevelData != null && _xScalePerDivData != null && _xRefPositionData != null)
            {
                ComputedValue<string> computedValue = new ComputedValue<string>(base.Data, "XLeftRow1Value", keyMap, _xRefLevelData, _xScalePerDivData, _xRefPositionData);
                computedValue.GetFunction = (() => xAxisAnnot.GetTimeAnnotation(_xAxisUtil.GetXAxisMin()));
                AddValue((IViewValue)computedValue);
            }
            if (keyMap.ContainsKey("XLeftRow2Value"))
            {
                Func<string> func = () => SoftpanelResources.Methods.InfoBw();
                NumericParamValue numericParamValue = new NumericParamValue(base.Data, "XLeftRow2Value", keyMap);
                numericParamValue.LabelFunc = func;
                numericParamValue.Units = frequencyUnits;
                AddValue((IViewValue)numericParamValue);
            }
            if (keyMap.ContainsKey("XLeftPopup1"))
            {
                NumericParamValue numericParamValue = new NumericParamValue(base.Data, "XLeftPopup1", keyMap);
                numericParamValue.LabelFunc = () => SoftpanelResources.Methods.RefValue();
                numericParamValue.Units = timeUnits;
                AddValue((IViewValue)numericParamValue);
            }
            if (keyMap.ContainsKey("XLeftPopup2"))
            {
                Func<string> func = () => SoftpanelResources.Methods.InfoBw();
                // Uses info.KeyMap, the same dictionary held in keyMap.
                NumericParamValue numericParamValue = new NumericParamValue(base.Data, "XLeftPopup2", info.KeyMap);
                numericParamValue.LabelFunc = func;
                numericParamValue.Units = frequencyUnits;
                AddValue((IViewValue)numericParamValue);
            }
            if (keyMap.ContainsKey("XLeftPopup2Toggle"))
                AddValue((IViewValue)new BooleanParamValue(base.Data, "XLeftPopup2Toggle", info.KeyMap));
            if (keyMap.ContainsKey("XCenterRow1Value"))
            {
                NumericParamValue numericParamValue = new NumericParamValue(base.Data, "XCenterRow1Value", keyMap);
                numericParamValue.LabelFunc = () => SoftpanelResources.Methods.ScalePerDiv();
                numericParamValue.Units = timeUnits;
                AddValue((IViewValue)numericParamValue);
            }
            if (keyMap.ContainsKey("XCenterRow2Value"))
            {
                // The text is the enum value of the IF filter parameter converted with ToString.
                // Because it depends on _ifFilterType, the text updates when the filter changes.
                ComputedValue<string> computedValue = new ComputedValue<string>(base.Data, "XCenterRow2Value", true, _ifFilterType);
                computedValue.GetFunction = (() => _ifFilterType.Value.ToString());
                AddValue((IViewValue)computedValue);
            }
            if (keyMap.ContainsKey("XCenterPopup1"))
            {
                NumericParamValue numericParamValue = new NumericParamValue(base.Data, "XCenterPopup1", keyMap);
                numericParamValue.LabelFunc = () => SoftpanelResources.Methods.ScalePerDiv();
                numericParamValue.Units = timeUnits;
                AddValue((IViewValue)numericParamValue);
            }
            // Mirrors the left row: the same three dependencies, but it formats the axis maximum.
            if (_xRefLevelData != null && _xScalePerDivData != null && _xRefPositionData != null)
            {
                ComputedValue<string> computedValue = new ComputedValue<string>(base.Data, "XRightRow1Value", keyMap, _xRefLevelData, _xScalePerDivData, _xRefPositionData);
                computedValue.GetFunction = (() => xAxisAnnot.GetTimeAnnotation(_xAxisUtil.GetXAxisMax()));
                AddValue((IViewValue)computedValue);
            }
            // Returning early only skips the final optional popup value.
            if (!keyMap.ContainsKey("XRightPopup1"))
                return;
            NumericParamValue xRightPopupValue = new NumericParamValue(base.Data, "XRightPopup1", keyMap);
            xRightPopupValue.LabelFunc = () => SoftpanelResources.Methods.ScalePerDiv();
            xRightPopupValue.Units = timeUnits;
            AddValue((IViewValue)xRightPopupValue);
        }

        /// <summary>
        /// Registers the marker lines. Each line has a level taken from its time parameter, a
        /// visibility taken from its line state parameter and a fixed color. Burst start and stop
        /// share _burstLineState, and the four ramp lines share _rampLineState, so each group
        /// toggles together. Level and visibility are registered separately, so a level can exist
        /// without a visibility value and the reverse.
        /// </summary>
        protected virtual void AddLinesValue()
        {
            if (_triggerTime != null)
            {
                ComputedValue<double> computedValue = new ComputedValue<double>(base.Data, "TriggerLineLevel", true, _triggerTime);
                computedValue.GetFunction = (() => _triggerTime.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_triggerLineState != null)
            {
                ComputedValue<bool> computedValue = new ComputedValue<bool>(base.Data, "TriggerLineVisible", true, _triggerLineState);
                computedValue.GetFunction = (() => _triggerLineState.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_triggerLineState != null)
            {
                ComputedValue<Color> computedValue = new ComputedValue<Color>(base.Data, "TriggerLineColor", true, _triggerLineState);
                // The color never changes. It is tied to the line state parameter only so that the
                // value has a dependency; the trigger line is white.
                computedValue.GetFunction = (() => Color.White);
                AddValue((IViewValue)computedValue);
            }
            if (_burstStartTime != null)
            {
                ComputedValue<double> computedValue = new ComputedValue<double>(base.Data, "BurstStartLineLevel", true, _burstStartTime);
                computedValue.GetFunction = (() => _burstStartTime.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_burstLineState != null)
            {
                ComputedValue<bool> computedValue = new ComputedValue<bool>(base.Data, "BurstStartLineVisible", true, _burstLineState);
                computedValue.GetFunction = (() => _burstLineState.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_burstStopTime != null)
            {
                ComputedValue<double> computedValue = new ComputedValue<double>(base.Data, "BurstStopLineLevel", true, _burstStopTime);
                computedValue.GetFunction = (() => _burstStopTime.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_burstLineState != null)
            {
                ComputedValue<bool> computedValue = new ComputedValue<bool>(base.Data, "BurstStopLineVisible", true, _burstLineState);
                computedValue.GetFunction = (() => _burstLineState.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_burstLineState != null)
            {
                ComputedValue<Color> computedValue = new ComputedValue<Color>(base.Data, "BurstLineColor", true, _burstLineState);
                // Both burst lines read this single red color value.
                computedValue.GetFunction = (() => Color.Red);
                AddValue((IViewValue)computedValue);
            }
            if (_rampUpStartTime != null)
            {
                ComputedValue<double> computedValue = new ComputedValue<double>(base.Data, "RampUpStartLineLevel", true, _rampUpStartTime);
                computedValue.GetFunction = (() => _rampUpStartTime.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampLineState != null)
            {
                ComputedValue<bool> computedValue = new ComputedValue<bool>(base.Data, "RampUpStartLineVisible", true, _rampLineState);
                computedValue.GetFunction = (() => _rampLineState.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampUpStopTime != null)
            {
                ComputedValue<double> computedValue = new ComputedValue<double>(base.Data, "RampUpStopLineLevel", true, _rampUpStopTime);
                computedValue.GetFunction = (() => _rampUpStopTime.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampLineState != null)
            {
                ComputedValue<bool> computedValue = new ComputedValue<bool>(base.Data, "RampUpStopLineVisible", true, _rampLineState);
                computedValue.GetFunction = (() => _rampLineState.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampDownStartTime != null)
            {
                ComputedValue<double> computedValue = new ComputedValue<double>(base.Data, "RampDownStartLineLevel", true, _rampDownStartTime);
                computedValue.GetFunction = (() => _rampDownStartTime.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampLineState != null)
            {
                ComputedValue<bool> computedValue = new ComputedValue<bool>(base.Data, "RampDownStartLineVisible", true, _rampLineState);
                computedValue.GetFunction = (() => _rampLineState.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampDownStopTime != null)
            {
                ComputedValue<double> computedValue = new ComputedValue<double>(base.Data, "RampDownStopLineLevel", true, _rampDownStopTime);
                computedValue.GetFunction = (() => _rampDownStopTime.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampLineState != null)
            {
                ComputedValue<bool> computedValue = new ComputedValue<bool>(base.Data, "RampDownStopLineVisible", true, _rampLineState);
                computedValue.GetFunction = (() => _rampLineState.Value);
                AddValue((IViewValue)computedValue);
            }
            if (_rampLineState == null)
                return;
            ComputedValue<Color> rampLineColorValue = new ComputedValue<Color>(base.Data, "RampLineColor", true, _rampLineState);
            // All four ramp lines read this single blue color value.
            rampLineColorValue.GetFunction = (() => Color.Blue);
            AddValue((IViewValue)rampLineColorValue);
        }

        /// <summary>
        /// Registers dependency values that call UpdateDisplaySyncRootTimeStamp whenever a hold,
        /// line or limit mask state parameter changes. These states affect what UpdateResults and
        /// the marker lines show, so the display has to be stamped again. A watcher is added only
        /// for each parameter that InitializeData found.
        /// </summary>
        protected virtual void AddGraphRefreshActionValues()
        {
            if (_maxHoldState != null)
            {
                DependencyValue dependencyValue = new DependencyValue(base.Data, "MaxHoldState", true, _maxHoldState);
                dependencyValue.ChangedAction = new Action(UpdateDisplaySyncRootTimeStamp);
                AddValue((IViewValue)dependencyValue);
            }
            if (_minHoldState != null)
            {
                DependencyValue dependencyValue = new DependencyValue(base.Data, "MinHoldState", true, _minHoldState);
                dependencyValue.ChangedAction = new Action(UpdateDisplaySyncRootTimeStamp);
                AddValue((IViewValue)dependencyValue);
            }
            if (_triggerLineState != null)
            {
                DependencyValue dependencyValue = new DependencyValue(base.Data, "PVT_TriggerLineState", true, _triggerLineState);
                dependencyValue.ChangedAction = new Action(UpdateDisplaySyncRootTimeStamp);
                AddValue((IViewValue)dependencyValue);
            }
            if (_burstLineState != null)
            {
                DependencyValue dependencyValue = new DependencyValue(base.Data, "PVT_BurstLineState", true, _burstLineState);
                dependencyValue.ChangedAction = new Action(UpdateDisplaySyncRootTimeStamp);
                AddValue((IViewValue)dependencyValue);
            }
            if (_rampLineState != null)
            {
                DependencyValue dependencyValue = new DependencyValue(base.Data, "PVT_RampLineState", true, _rampLineState);
                dependencyValue.ChangedAction = new Action(UpdateDisplaySyncRootTimeStamp);
                AddValue((IViewValue)dependencyValue);
            }
            if (_limitMaskState == null)
                return;
            DependencyValue limitMaskStateValue = new DependencyValue(base.Data, "PVT_LimitMaskState", true, _limitMaskState);
            limitMaskStateValue.ChangedAction = new Action(UpdateDisplaySyncRootTimeStamp);
            AddValue((IViewValue)limitMaskStateValue);
        }

        /// <summary>
        /// Builds the graph's context menu. The menu items are registered first and created last,
        /// because CreateItems builds them from what was registered before it.
        /// </summary>
        private void InitializeContextMenus()
        {
            // Reads the marker mode array and the selected marker number from Data using the
            // marker adapter keys.
            IParameterArray parameterArray = base.Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = (IIntParameter)base.Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // The marker mode value starts on array index 0 and is typed by
            // MarkerDepInfos.MarkerType.
            EnumParamValue markerMode = new EnumParamValue((IParameterArray)parameterArray, 0, typeof(MarkerDepInfos.MarkerType));
            // The modifier keeps the edited array slot in step with the selected marker, which is
            // numbered from one while the array index starts at zero. For example, a selected
            // marker of 3 sets ActiveIndex to 2. The modifier is tied to selectedMarkerParameter
            // so it reapplies when the selection changes.
            markerMode.Modifier = new ValueModifier<ParamValue>((Action<ParamValue>)(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1), (object)selectedMarkerParameter);
            AddValue((IViewValue)markerMode);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            // Trace properties open the detector hardkey panel view model for this graph type.
            ContextMenuViewModel.RegisterTracePropertiesItem(typeof(PvtTraceDetectorHardkeyPanelViewModel));
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            // Each marker mode item shows the enum's GUI name and writes its MarkerType into the
            // shared markerMode value.
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName((Enum)MarkerDepInfos.MarkerType.Normal, (string)null), markerMode, (object)MarkerDepInfos.MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName((Enum)MarkerDepInfos.MarkerType.OffsetNormalRef, (string)null), markerMode, (object)MarkerDepInfos.MarkerType.OffsetNormalRef);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName((Enum)MarkerDepInfos.MarkerType.Delta, (string)null), markerMode, (object)MarkerDepInfos.MarkerType.Delta);
            // Peak search runs the marker action named PeakSearchAction.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.PeakSearch(), (Action)(() => ExecuteMarkerAction("PeakSearchAction")));
            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// A trace counts as available only when its parameter was found and holds at least two
        /// points. A single sample, an empty array or a missing parameter all give false.
        /// </summary>
        protected bool RFEnvelopTraceAvailable
        {
            get => _rfEnvelopeTrace != null && _rfEnvelopeTrace.Value.Length >= 2;
        }

        protected bool MaxHoldTraceAvailable
        {
            get => _maxHoldTrace != null && _maxHoldTrace.Value.Length >= 2;
        }

        protected bool MinHoldTraceAvailable
        {
            get => _minHoldTrace != null && _minHoldTrace.Value.Length >= 2;
        }

        protected bool UpperLimitMaskTraceAvailable
        {
            get => _upperLimitMaskTrace != null && _upperLimitMaskTrace.Value.Length >= 2;
        }

        protected bool LowerLimitMaskTraceAvailable
        {
            get => _lowerLimitMaskTrace != null && _lowerLimitMaskTrace.Value.Length >= 2;
        }

        /// <summary>
        /// By default no trace is ever drawn; a derived class overrides this to say when all the
        /// parameters UpdateResults reads are present and ready.
        /// </summary>
        protected virtual bool CanUpdateTrace()
        {
            return false;
        }

        /// <summary>
        /// Draws the traces only after CanUpdateTrace passes. The envelope always goes to trace 0
        /// and is made visible. The other traces are handled only if TotalTraceNum created them,
        /// and each is made visible and refilled only while its state is on. A hidden trace keeps
        /// its last data.
        /// </summary>
        protected override void UpdateResults()
        {
            if (!CanUpdateTrace())
                return;
            // Every trace uses the envelope's point count and the same sample interval, starting
            // at time 0. For example, a 1001-point envelope passes 1001 as the count for the
            // max-hold, min-hold and mask arrays too.
            int length = ((ListValue)_rfEnvelopeTrace.Value).Length;
            Traces[0].Update(_rfEnvelopeTrace.Value, 0.0, _sampleInterval.Value, length, length);
            Traces[0].IsVisible = true;
            if (Traces.Count > 1)
            {
                Traces[1].IsVisible = _maxHoldState.Value;
                if (_maxHoldState.Value)
                    Traces[1].Update(_maxHoldTrace.Value, 0.0, _sampleInterval.Value, length, length);
            }
            if (Traces.Count > 2)
            {
                Traces[2].IsVisible = _minHoldState.Value;
                if (_minHoldState.Value)
                    Traces[2].Update(_minHoldTrace.Value, 0.0, _sampleInterval.Value, length, length);
            }
            if (Traces.Count > 3)
            {
                // The mask needs both the mask state and AllowToShowLimitMask. Only the upper mask
                // is drawn here; the lower mask array is read by nothing in this method.
                Traces[3].IsVisible = _limitMaskState.Value && _allowToShowLimitMask.Value;
                if (_limitMaskState.Value && _allowToShowLimitMask.Value)
                    Traces[3].Update(_upperLimitMaskTrace.Value, 0.0, _sampleInterval.Value, length, length);
            }
            // Raised once after all traces change, so the view rebinds the trace list a single
            // time.
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Runs when the reference value or scale per div changes. The graph properties are updated
        /// first so that the traces are redrawn against the new axis range.
        /// </summary>
        private void OnUpdateXRange()
        {
            UpdateGraphProperties();
            UpdateResults();
        }

        /// <summary>
        /// Both axis limits come from _xAxisUtil, which is built from the reference value, scale
        /// per div and reference position parameters.
        /// </summary>
        protected override double GetXAxisMin() => _xAxisUtil.GetXAxisMin();

        protected override double GetXAxisMax() => _xAxisUtil.GetXAxisMax();

        /// <summary>
        /// Passes a start and stop requested from the graph to _xAxisUtil, which works out the axis
        /// from them; the change then reaches the graph through the scale parameters it holds.
        /// </summary>
        protected override void UpdateXRangeOverride(
          double xStart,
          double xStop)
        {
            _xAxisUtil.CalcXMinMaxFromXStartStop(xStart, xStop);
        }

        /// <summary>
        /// Marks this graph as a time-domain RF envelope plot for the draw engine.
        /// </summary>
        protected override GraphDrawType GetGraphDrawType() => GraphDrawType.TdVsRfEnvelope;
    }
}
