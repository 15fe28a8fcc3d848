/*
 * Presents a WCDMA code-domain bar graph in CDP or CDX form as a view model over measurement
 * parameters. GraphViewInfo.CreateBarGraphViewInfo collects one window's parameter keys, traces
 * and marker adapter, and Initialize builds the X annotations, Y scale values, marker readouts and
 * context menu from them. Marker readouts turn a marker position into symbol rate, code number and
 * I/Q branch through GetChannelConfig, whose mapping depends on whether the radio device is a base
 * station. Touch gestures reach RegisterYScaleValue and ResetOffset through
 * GestureHandlerForBarGraph, and UpdateYRangeOverride rescales the axis relative to the values
 * captured at gesture start.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Xsa.Presentation.Cdp;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class CdpBarGraphViewModelBase : GeneralTraceResultViewModel, ICdpWindow
    {
        /// <summary>
        /// Reference symbol rates that GetChannelConfig passes to GetCodeNumber: the downlink one
        /// when the device is a base station, the uplink one otherwise.
        /// </summary>
        public const int BASE_SYMBOL_RATE_WCDMA_DOWNLINK = 7500;
        public const int BASE_SYMBOL_RATE_WCDMA_UPLINK = 15000;

        /// <summary>
        /// Holds the parameter keys and trace handles that one bar graph window reads, so the view
        /// model looks up data by these keys rather than by fixed names.
        /// </summary>
        internal class GraphViewInfo
        {
            internal string ResultName { get; set; }
            internal string WindowNameSuffix { get; set; }
            internal bool IsCdp { get; set; }
            internal IBooleanParameter IsComposite { get; set; }
            internal MarkerAdapter MeasurementMarkerAdapter { get; set; }
            internal int MarkerTraceNumber { get; set; }
            internal SAListParameter<double> SingleSlotSymbolRate { get; set; }
            internal SAListParameter<double> CdxTrace { get; set; }
            internal SAListParameter<double> SymbolWidthTrace { get; set; }
            internal SAListParameter<double> ActiveStateTrace { get; set; }
            internal string YRef { get; set; }
            internal string YScalePerDiv { get; set; }
            internal string MeasType { get; set; }
            internal string CodeSpanStart { get; set; }
            internal string CodeSpanStop { get; set; }
            internal string SresComposite { get; set; }
            internal string SresMeasOffsetSlotIndex { get; set; }
            internal string PrimaryScrambleCode { get; set; }
            internal string PrimaryScrambleCodeAuto { get; set; }
            internal string FirstSlotNumber { get; set; }
            internal string ScrambleCodeOffset { get; set; }

            /// <summary>
            /// The isCdp flag picks the marker trace list, the marker trace number and which trace
            /// array entry becomes CdxTrace. FirstSlotNumber is left null, so the slot annotation
            /// uses only the measurement offset slot index.
            /// </summary>
            public static GraphViewInfo CreateBarGraphViewInfo(string resultName, string suffix, bool isCdp, IViewDataEx viewData)
            {
                var data = viewData.Data;
                GraphViewInfo graphViewInfo = new GraphViewInfo() { ResultName = resultName, WindowNameSuffix = suffix, IsCdp = isCdp, IsComposite = data.SafeGet<IBooleanParameter>(DisplayNameStrings.CodeDomainComposite) };
                graphViewInfo.MeasurementMarkerAdapter = new CdpMarkerAdapter(viewData) { MarkerTraceList = isCdp? new List<MarkerTrace>() { MarkerTrace.CdpLog } : new List<MarkerTrace>() { MarkerTrace.CdxLog } };
                // Initialize maps this number to trace 0 in the marker adapter and every other
                // trace number to -1.
                graphViewInfo.MarkerTraceNumber = isCdp ? 2 : 13;
                graphViewInfo.SingleSlotSymbolRate = data.SafeGet<SAListParameterArray<double>>(NameStrings.TraceArray)[3];
                graphViewInfo.CdxTrace = GetCdxTrace(isCdp, data);
                graphViewInfo.SymbolWidthTrace = data.SafeGet<SAListParameter<double>>(NameStrings.TraceSymbolWidth);
                graphViewInfo.ActiveStateTrace = data.SafeGet<SAListParameterArray<double>>(NameStrings.TraceArray)[4];

                graphViewInfo.YRef = DisplayNameStrings.YScaleRef + suffix;
                graphViewInfo.YScalePerDiv = DisplayNameStrings.YScaleDiv + suffix;
                graphViewInfo.MeasType = NameStrings.MeasType;
                graphViewInfo.CodeSpanStart = DisplayNameStrings.CodeSpan + DisplayNameStrings.StartCodeNumber;
                graphViewInfo.CodeSpanStop = DisplayNameStrings.CodeSpan + DisplayNameStrings.StopCodeNumber;
                graphViewInfo.SresComposite = NameStrings.SresCodeDomainComposite;
                graphViewInfo.PrimaryScrambleCode = NameStrings.PrimaryScrambleCode;
                graphViewInfo.PrimaryScrambleCodeAuto = NameStrings.PrimaryScrambleCodeAuto;
                graphViewInfo.ScrambleCodeOffset = NameStrings.ScrambleCodeOffset;
                graphViewInfo.FirstSlotNumber = null;
                graphViewInfo.SresMeasOffsetSlotIndex = NameStrings.SresMeasOffsetSlotIndex;
                return graphViewInfo;
            }

            /// <summary>
            /// The returned trace is the CdpLog entry when isCdp is true, despite the method name;
            /// the enum value is used directly as the trace array index.
            /// </summary>
            private static SAListParameter<double> GetCdxTrace(bool isCdp, IDataDictionary data)
            {
                var traceEnum = isCdp ? MarkerTrace.CdpLog : MarkerTrace.CdxLog;
                return data.SafeGet<SAListParameterArray<double>>(NameStrings.TraceArray)[(int)traceEnum];
            }
        }

        public string WindowNameSuffix { get; set; }
        public Units YScaleUnits { get; set; }
        public ValueConverter YScaleConverter { get; set; }
        public double PrimaryRefLevel { get; set; }
        public double PrimaryScalePerDiv { get; set; }
        protected GraphViewInfo GraphInfo { get; set; }

        private GestureHandlerForBarGraph _gridGestureCallbackForBarGraphI;
        /// <summary>
        /// Reused buffer that GetChannelConfig fills from SingleSlotSymbolRate on every call.
        /// </summary>
        private double[] _symbolRateTrace;

        public IGridGestureCallback GridGestureCallbackForBarGraphI
        {
            get { return _gridGestureCallbackForBarGraphI; }
        }

        /// <summary>
        /// Gives the touch grid access to the view model's Y-scale capture and offset reset;
        /// TouchableGridForBarGraph casts its callback to this type.
        /// </summary>
        public class GestureHandlerForBarGraph : TraceResultViewModelBase.TraceGestureHandler
        {
            private readonly CdpBarGraphViewModelBase _viewModel;

            public GestureHandlerForBarGraph(CdpBarGraphViewModelBase viewModel): base(viewModel)
            {
                _viewModel = viewModel;
            }

            public void RegisterYScaleValue()
            {
                _viewModel.RegisterYScaleValue();
            }

            public void ResetOffset()
            {
                _viewModel.ResetOffset();
            }
        }

        public CdpBarGraphViewModelBase(GraphViewInfo graphInfo, IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, info, parent, locator, serviceContext)
        {
            GraphInfo = graphInfo;
            ResultName = GraphInfo.ResultName;
            MarkerAdapter = GraphInfo.MeasurementMarkerAdapter;

            if (GraphInfo.WindowNameSuffix != null)
            {
                WindowNameSuffix = GraphInfo.WindowNameSuffix;
            }

            YScaleConverter = new SingleUnitConverter("dB", "{0:f2}");
            YScaleUnits = UnitTerminations.DbUnits;

            // Only an instance of exactly this class initializes here; derived classes must call
            // Initialize themselves, after their own construction steps.
            if (this.GetType() == typeof(CdpBarGraphViewModelBase))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            // The base initialization runs first, because the values created below rely on Data,
            // MarkerAdapter, MarkerX, MarkerY and ContextMenuViewModel it provides.
            base.Initialize(info);

            MarkerAdapter.TraceNumberConverter = n => n == this.GraphInfo.MarkerTraceNumber ? 0 : -1;
            InitializeXScaleValues();
            InitializeYScaleValues();
            InitializeContextMenu();

            // When a measurement type key is set, every change to it re-runs
            // AdjustConverterAndUnits so the reference level switches between dB and dBm.
            if (GraphInfo.MeasType != null)
            {
                AddValue(new DependencyValue(Data, "MeasTypeDependency", MeasType)
                {
                    ChangedAction = AdjustConverterAndUnits
                });
            }

            // Created last, so a gesture cannot reach RegisterYScaleValue before ReferenceLevel
            // and ScalePerDivision exist.
            _gridGestureCallbackForBarGraphI = new GestureHandlerForBarGraph(this);
        }

        #region IViewValue
        public DependencyValue MeasTypeDependency
        {
            get { return (DependencyValue)Values["MeasTypeDependency"]; }
        }

        public ComputedValue<string> XLeftAnnotation1
        {
            get { return (ComputedValue<string>)Values["XLeftAnnotation1"]; }
        }

        public ComputedValue<string> XSlotAnnotation
        {
            get { return (ComputedValue<string>)Values["XSlotAnnotation"]; }
        }

        public ComputedValue<string> XCenterAnnotation
        {
            get { return (ComputedValue<string>)Values["XCenterAnnotation"]; }
        }

        public ComputedValue<string> XRightAnnotation
        {
            get { return (ComputedValue<string>)Values["XRightAnnotation"]; }
        }

        #endregion IViewValue

        private void AdjustConverterAndUnits()
        {
            // Total code power is an absolute level, so it is shown in dBm; every other
            // measurement type keeps the relative dB units and converter.
            ReferenceLevel.Units = MeasType.Value.Equals(MeasResultsType.CodePowerTotal) ? Units.dBm : YScaleUnits;
            ReferenceLevel.Converter = MeasType.Value.Equals(MeasResultsType.CodePowerTotal) ? new SingleUnitConverter("dBm", "{0:f2}") : YScaleConverter;
            // Units and converter are set directly, so the change is announced explicitly to
            // refresh the displayed value.
            ReferenceLevel.NotifyChange();
        }

        protected virtual void InitializeXScaleValues()
        {
            SingleUnitConverter xValueConverter = new SingleUnitConverter("", "{0:f0}");

            var spanStart = Data.SafeGet<IParameter>(GraphInfo.CodeSpanStart);
            var spanStop = Data.SafeGet<IParameter>(GraphInfo.CodeSpanStop);

            // Each annotation is a computed string that is recalculated when its listed source
            // parameters change; the center annotation depends on both span ends.
            AddValue(new ComputedValue<string>(Data, "XLeftAnnotation1", true, spanStart) { GetFunction = () => xValueConverter.ConvertToString(GetXAxisMin(), ValueConverterCulture.Presentation, null) });

            var slotIndex = Data.SafeGet<IIntParameter>(GraphInfo.SresMeasOffsetSlotIndex);
            // The slot annotation listens to the first slot number as well only when that key is
            // configured.
            var sources = (GraphInfo.FirstSlotNumber == null ? new IIntParameter[] { slotIndex } : new IIntParameter[] { slotIndex, Data.SafeGet<IIntParameter>(GraphInfo.FirstSlotNumber) });
            AddValue(new ComputedValue<string>(Data, "XSlotAnnotation", true, sources)
            {
                GetFunction = () =>
                {
                    int firstSlotNumber = (GraphInfo.FirstSlotNumber != null) ? Data.SafeGet<IIntParameter>(GraphInfo.FirstSlotNumber).Value : 0;
                    // With FirstSlotNumber null the first slot counts as 0, so an offset slot
                    // index of 3 is shown as slot 3.
                    int slotNumber = firstSlotNumber + slotIndex.Value;

                    string slotStr = SoftpanelResources.SlotNumberSign + " " + slotNumber.ToString();
                    return slotStr;
                }
            });

            AddValue(new ComputedValue<string>(Data, "XCenterAnnotation", true, spanStart, spanStop) { GetFunction = () => xValueConverter.ConvertToString(GetXAxisCenter(), ValueConverterCulture.Presentation, null) });
            AddValue(new ComputedValue<string>(Data, "XRightAnnotation", true, spanStop) { GetFunction = () => xValueConverter.ConvertToString(GetXAxisMax(), ValueConverterCulture.Presentation, null) });
            AddValue("XStart", new NumericParamValue(spanStart) { LabelFunc = SoftpanelResources.Methods.StartCodeNumberOneLine });
            AddValue("XStop", new NumericParamValue(spanStop) { LabelFunc = SoftpanelResources.Methods.StopCodeNumberOneLine });

            MarkerX.GetFunction = () =>
            {
                // The selected marker number is 1-based, while the marker arrays are indexed from
                // 0.
                int currentMarker = this.MarkerAdapter.GetSelectedNumber() - 1;
                double x = Data.SafeGet<IDoubleParameterArray>(MarkerAdapter.Keys.X)[currentMarker].Value;
                //base x is same as code number. DPCH x is chpichn * 2 + dpdchn, need to convert it to code number
                if (!IsBase()) x *= 2;

                int symbolRate;
                int codeNumber;
                DemodIqBranchType iqPhase;
                GetChannelConfig((int)x, out symbolRate, out codeNumber, out iqPhase);

                var type = Data.SafeGet<IEnumParameterArray>(MarkerAdapter.Keys.Mode)[currentMarker].Value;
                string retVal;
                // Only a normal marker shows the decoded channel configuration; for any other
                // marker mode the raw position, after any doubling, is shown with the word code.
                if ((MarkerType)type == MarkerType.On)
                {
                    retVal = DemodMeasUtil.WcdmaCommonUtil.GetChannelConfigString(symbolRate, codeNumber, iqPhase, IsBase());
                }
                else
                {
                    retVal = x.ToString() + " code";
                }

                return retVal;
            };
        }

        private void GetChannelConfig(int codeIndex, out int symbolRate, out int codeNumber, out DemodIqBranchType iqPhase)
        {
            // Out-of-range or empty input yields -999 for symbol rate and code number with the Q
            // branch, instead of an exception.
            WcdmaCommonUtil.CopyToArray(GraphInfo.SingleSlotSymbolRate.Value, ref _symbolRateTrace);

            if ((_symbolRateTrace.Length == 0)
                || (codeIndex > (_symbolRateTrace.Length - 1))
                || (codeIndex < 0))
            {
                symbolRate = -999;
                codeNumber = -999;
                iqPhase = DemodIqBranchType.Q;

                return;
            }

            // A composite view, or one without a composite parameter, takes the symbol rate per
            // code index from the trace; otherwise one fixed composite symbol rate parameter
            // applies to every index.
            if ((GraphInfo.IsComposite == null) || GraphInfo.IsComposite.Value)
            {
                symbolRate = (int)_symbolRateTrace[codeIndex];
            }
            else
            {
                symbolRate = Data.SafeGet<IIntParameter>(DisplayNameStrings.CodeDomainCompositeSymbolRate).Value;
            }
            

            // For a base station the index is passed through directly and both branches are
            // reported together.
            if (IsBase())
            {
                codeNumber = WcdmaCommonUtil.GetCodeNumber(codeIndex, symbolRate, BASE_SYMBOL_RATE_WCDMA_DOWNLINK);
                iqPhase = DemodIqBranchType.I_Plus_Q;

                return;
            }

            // Uplink indices interleave the two branches: the index is halved for the code lookup
            // and its parity picks the branch, so 7 gives code index 3 on Q and 6 gives 3 on I.
            codeNumber = WcdmaCommonUtil.GetCodeNumber(codeIndex / 2, symbolRate, BASE_SYMBOL_RATE_WCDMA_UPLINK);
            iqPhase = (codeIndex & 0x1) == 0 ? DemodIqBranchType.I : DemodIqBranchType.Q;
        }

        private IEnumParameter<RadioDevice> DeviceSelection
        {
            // Read on every access, so a device change takes effect at the next marker readout.
            get { return Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device"); }
        }

        private bool IsBase()
        {
            return this.DeviceSelection.Value == RadioDevice.BaseStation;
        }

        private IEnumParameter MeasType
        {
            get { return Data.SafeGet<IEnumParameter>(GraphInfo.MeasType); }
        }

        private void InitializeYScaleValues()
        {
            // The reference level and scale per division are bound to window-specific parameters
            // whose keys end with the window suffix.
            this._refLevelData = this.Data.SafeGet<IDoubleParameter>(this.GraphInfo.YRef);
            AddValue("ReferenceLevel", new NumericParamValue(this._refLevelData) { LabelFunc = SoftpanelResources.Methods.RefValue, Units = YScaleUnits, Converter = YScaleConverter });
            this._scalePerDivData = this.Data.SafeGet<IDoubleParameter>(this.GraphInfo.YScalePerDiv);
            AddValue("ScalePerDivision", new NumericParamValue(this._scalePerDivData) { LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Units = YScaleUnits, Converter = YScaleConverter });

            MarkerY.GetFunction = () =>
            {
                int currentMarker = this.MarkerAdapter.GetSelectedNumber() - 1;
                double y = (double)Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Y)[currentMarker].Value;

                // A missing Y value is shown as dashes with the current reference level units, and
                // this check comes before the marker state check.
                if (double.IsNaN(y))
                {
                    return ("--- " + this.ReferenceLevel.Units);
                }

                if (!MarkerAdapter.GetState(currentMarker))
                {
                    return string.Empty;
                }

                // Formatting goes through the reference level converter, so the marker value
                // follows the dB or dBm choice made in AdjustConverterAndUnits.
                return ((NumericParamValue)Values["ReferenceLevel"]).Converter.ConvertToString(y, ValueConverterCulture.Presentation, null);
            };
        }

        private void InitializeContextMenu()
        {
            var markerMode = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // The modifier is re-run when the selected marker changes and points ActiveIndex at
            // that marker's entry, so the marker mode menu items edit the selected marker only.
            var markerModeModel = new EnumParamValue(markerMode, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(delegate(ParamValue paramValue)
                {
                    paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                }, selectedMarkerParameter)
            };

            AddValue(markerModeModel);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.On.GetGuiName(), markerModeModel, MarkerType.On);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.Delta.GetGuiName(), markerModeModel, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.Off.GetGuiName(), markerModeModel, MarkerType.Off);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => base.ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => base.ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => base.ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => base.ExecuteMarkerAction("MinSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PkToPkSearch, () => base.ExecuteMarkerAction("PeakToPeakAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MarkerDelta, () => base.ExecuteMarkerAction("ZeroDeltaAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MarkerDespread, () => base.ExecuteMarkerAction("MarkerToDespreadAction"));
            // Items are created only after every registration above.
            ContextMenuViewModel.CreateItems();
        }

        protected override double GetXAxisCenter()
        {
            // The midpoint is truncated to a whole code: a span of 0 to 511 gives 255.
            return (int)((GetXAxisMax() + GetXAxisMin()) / 2);
        }

        protected override double GetXAxisMax()
        {
            return Data.SafeGet<IIntParameter>(GraphInfo.CodeSpanStop).Value;
        }

        protected override double GetXAxisMin()
        {
            return Data.SafeGet<IIntParameter>(GraphInfo.CodeSpanStart).Value;
        }

        protected override double GetYAxisMax()
        {
            // The axis runs from 0 to scale per division times the number of divisions; the
            // reference level is not used in these limits.
            return ScalePerDivision.Value * GetNumberOfYAxisDivisions();
        }

        protected override double GetYAxisMin()
        {
            return 0;
        }

        public double MarkerYOffset { get; set; }

        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            // The new reference level is shifted from the level captured at gesture start. With a
            // captured level of 0, a captured scale of 10, 10 divisions and yStop of 90, the level
            // becomes -10.
            ReferenceLevel.Value = PrimaryRefLevel + yStop - PrimaryScalePerDiv * GetNumberOfYAxisDivisions();

            double newScalePerDiv = (yStop - yStart) / 10.0;
            double currentScalePerDiv = ScalePerDivision.Value;

            // The scale is written only when it differs by more than 0.1 percent: from 10, a new
            // value of 10.005 is ignored and 10.02 is applied.
            if (Math.Abs(currentScalePerDiv - newScalePerDiv) / currentScalePerDiv > 1e-3)
            {
                ScalePerDivision.Value = newScalePerDiv;
            }

            // The visible range's lower edge is published as a marker offset until ResetOffset
            // clears it when the gesture ends.
            MarkerYOffset = yStart;
            this.NotifyOfPropertyChange(() => MarkerYOffset);
        }

        public bool SresCodeSpanComposite
        {
            get
            {
                // When no key is configured, the span is treated as composite.
                return (GraphInfo.SresComposite == null) || (Data.SafeGet<IBooleanParameter>(GraphInfo.SresComposite).Value);
            }
        }

        public void RegisterYScaleValue()
        {
            // Captures the baseline that UpdateYRangeOverride measures every gesture step against.
            PrimaryRefLevel = ReferenceLevel.Value;
            PrimaryScalePerDiv = ScalePerDivision.Value;
        }

        public void ResetOffset()
        {
            MarkerYOffset = 0;
            this.NotifyOfPropertyChange(() => MarkerYOffset);
        }
    }
}
