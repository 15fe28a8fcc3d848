using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// Base of the power control trace results (power graph and phase graph). The X axis is time,
    /// set by the reference value, scale per division and reference position parameters that the
    /// derived class picks in InitializeDataObjects. Initialize runs the steps in this order: the
    /// base trace set-up, InitializeDataObjects, AddTraces, then AddValues.
    /// </summary>
    [View(typeof(PconTraceResultView))]
    public abstract class PconTraceResultViewModelBase : TraceResultViewModelBase
    {
        /// <summary>
        /// The MiscItems key of the map from the X reference position parameter to the graph's
        /// left, center and right positions.
        /// </summary>
        protected const string XRefPosMapKey = "XRefPosMapKey";

        /// <summary>
        /// Units of the bandwidth annotations.
        /// </summary>
        protected readonly Units _freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

        /// <summary>
        /// Units and converter of the chip rate annotations; the chip rate is a frequency, as in the
        /// meas setup panel.
        /// </summary>
        protected readonly Units _chipUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
        protected readonly ValueConverter _chipConverter = new FrequencyConverter();

        private XAxisTimeDomain _xAxisUtil;
        private XAxisTimeAnnotation _xAxisAnnot;

        protected PconTraceResultViewModelBase(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
        }

        /// <summary>
        /// The X axis parameters; the derived class sets them in InitializeDataObjects.
        /// </summary>
        protected IDoubleParameter XRefValue { get; set; }
        protected IDoubleParameter XScalePerDiv { get; set; }
        protected IEnumParameter XRefPos { get; set; }

        /// <summary>
        /// The parameters the RRC filter annotation is built from.
        /// </summary>
        protected IBooleanParameter RrcFilterState { get; private set; }
        protected IBooleanParameter RrcFilterAuto { get; private set; }
        protected IDoubleParameter RrcFilterAlpha { get; private set; }

        /// <summary>
        /// The parameters the points and time annotation is built from. MeasTime is the parameter
        /// of the "XRightRow2_1Value" key. No detected preamble signature parameter is named in
        /// this measurement, so DetectedPreambleSignature stays unset.
        /// </summary>
        protected ITimeParameter MeasTime { get; private set; }
        protected IEnumParameter MeasType { get; private set; }
        protected IEnumParameter MeasMethod { get; private set; }
        protected IParameter PreambleSignature { get; private set; }
        protected IParameter PreambleSignatureAuto { get; private set; }
        protected IParameter DetectedPreambleSignature { get; private set; }

        protected new void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            InitializeDataObjects(info);
            AddTraces();
            AddValues(info);
        }

        /// <summary>
        /// Looks up the parameters shared by both graphs.
        /// </summary>
        protected virtual void InitializeDataObjects(ValuesInfo info)
        {
            RrcFilterState = Data.SafeGet<IBooleanParameter>("RRC Filter State");
            RrcFilterAuto = Data.SafeGet<IBooleanParameter>("RRC Filter Auto");
            RrcFilterAlpha = Data.SafeGet<IDoubleParameter>("Filter Alpha");

            if (info.KeyMap.ContainsKey("XRightRow2_1Value"))
            {
                MeasTime = Data.SafeGet<ITimeParameter>(info.KeyMap["XRightRow2_1Value"]);
            }
            MeasType = Data.SafeGet<IEnumParameter>("Meas Type");
            MeasMethod = Data.SafeGet<IEnumParameter>("Meas Method");
            PreambleSignature = Data.SafeGet<IParameter>("Preamble Sig");
            PreambleSignatureAuto = Data.SafeGet<IParameter>("Preamble Sig Auto");
        }

        /// <summary>
        /// Adds the display traces; the derived class knows how many it draws.
        /// </summary>
        protected abstract void AddTraces();

        /// <summary>
        /// Adds the X axis annotations shared by both graphs: the start and stop times and the
        /// reference value and scale per division popups.
        /// </summary>
        protected virtual void AddValues(ValuesInfo info)
        {
            var keyMap = info.KeyMap;
            var timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

            // The graph spans 10 divisions.
            _xAxisUtil = new XAxisTimeDomain(XRefValue, XScalePerDiv, XRefPos, info.MiscItems[XRefPosMapKey] as Dictionary<int, int>, 10);
            _xAxisAnnot = new XAxisTimeAnnotation();

            AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", keyMap, XRefValue, XScalePerDiv, XRefPos)
            {
                GetFunction = () => _xAxisAnnot.GetTimeAnnotation(_xAxisUtil.GetXAxisMin())
            });
            AddValue(new ComputedValue<string>(Data, "XRightRow1Value", keyMap, XRefValue, XScalePerDiv, XRefPos)
            {
                GetFunction = () => _xAxisAnnot.GetTimeAnnotation(_xAxisUtil.GetXAxisMax())
            });

            if (keyMap.ContainsKey("XLeftPopup1"))
            {
                AddValue(new NumericParamValue(Data, "XLeftPopup1", keyMap) { LabelFunc = SoftpanelResources.Methods.RefValue, Units = timeUnits });
            }
            if (keyMap.ContainsKey("XRightPopup1"))
            {
                AddValue(new NumericParamValue(Data, "XRightPopup1", keyMap) { LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Units = timeUnits });
            }
        }

        protected override double GetXAxisMin()
        {
            return _xAxisUtil.GetXAxisMin();
        }

        protected override double GetXAxisMax()
        {
            return _xAxisUtil.GetXAxisMax();
        }

        /// <summary>
        /// A zoom or pan of the graph is written back to the X axis parameters.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            _xAxisUtil.CalcXMinMaxFromXStartStop(xStart, xStop);
        }
    }
}
