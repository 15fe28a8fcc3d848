/*
 * View model for a downlink code-domain bar graph. Initialize adds one bar trace, and
 * InitializeXScaleValues registers the scramble-code values behind the x-axis annotation. Each
 * UpdateResults turns the symbol-width and active-state traces into bar widths and colors, and
 * turns the CDx trace into draw data on that same bar trace. UpdateGraphProperties and
 * UpdateMarkers fit the y-axis annotation and the marker positions to the current reference level
 * and scale.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.DemodMeasUtil;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(CdpBarGraphBtsView))]
    internal class CdpBarGraphBtsViewModel : CdpBarGraphViewModelBase
    {
        #region Public Constructors

        public CdpBarGraphBtsViewModel(
            GraphViewInfo graphInfo,
            IViewDataEx viewData,
            ValuesInfo info,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(graphInfo, viewData, info, parent, locator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type, so a derived type's
            // construction skips this call.
            if (GetType() == typeof(CdpBarGraphBtsViewModel))
            {
                Initialize(info);
            }
        }

        #endregion Public Constructors

        #region Public Constants

        /// <summary>
        /// 512 equals 2 to the power 9, which matches MAX_CODE_LEVEL_DOWNLINK. UpdateResults draws
        /// nothing when the active-state trace has fewer entries than this.
        /// </summary>
        public const int BASE_CODE_LENGTH_DOWNLINK = 512;
        public const int MAX_CODE_LEVEL_DOWNLINK = 9;

        #endregion Public Constants

        #region Protected Methods

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // UpdateResults casts Traces[0] to BarTrace, so this bar trace must stay at index 0.
            const int numTraces = 1;
            for (int i = 0; i < numTraces; i++)
            {
                Traces.Add(new BarTrace(i));
            }
        }

        protected override void InitializeXScaleValues()
        {
            base.InitializeXScaleValues();
            IParameter primaryScrambleCode = Data.SafeGet<IParameter>(GraphInfo.PrimaryScrambleCode);
            IParameter scrambleCodeOffset = Data.SafeGet<IParameter>(GraphInfo.ScrambleCodeOffset);
            // The two parameters are passed as the value's sources, and GetFunction rebuilds the
            // annotation text from them when it is read.
            AddValue(new ComputedValue<string>(Data, "XCodeAnnotation", true, primaryScrambleCode, scrambleCodeOffset)
            {
                GetFunction = () => GetScrambleCodes(primaryScrambleCode, scrambleCodeOffset)
            });
            NumericParamValue primaryScrambleCodeValue = new NumericParamValue(Data, GraphInfo.PrimaryScrambleCode, null, true) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PscrambleCode, Units = Units.NoUnits };
            AddValue(primaryScrambleCodeValue);
            BooleanParamValue autoDetect = new BooleanParamValue(Data, GraphInfo.PrimaryScrambleCodeAuto)
            {
                TrueLabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AutoDetectSingleWord,
                FalseLabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Manual
            };
            AddValue(autoDetect);
            NumericParamValue scrambleCodeOffsetValue = new NumericParamValue(Data, GraphInfo.ScrambleCodeOffset, null, true) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ScrambleCodeOffset, Units = Units.NoUnits };
            AddValue(scrambleCodeOffsetValue);
        }

        #endregion Protected Methods

        #region Public Properties

        /// <summary>
        /// These properties cast entries registered in InitializeXScaleValues, so the keys and
        /// types here must match what that method adds.
        /// </summary>
        public ComputedValue<string> XCodeAnnotation => (ComputedValue<string>)Values["XCodeAnnotation"];

        public NumericParamValue PrimaryScrambleCode => (NumericParamValue)Values[GraphInfo.PrimaryScrambleCode];

        public BooleanParamValue PrimaryScrambleCodeAuto => (BooleanParamValue)Values[GraphInfo.PrimaryScrambleCodeAuto];

        public NumericParamValue ScrambleCodeOffset => (NumericParamValue)Values[GraphInfo.ScrambleCodeOffset];

        private string GetScrambleCodes(IParameter primaryScrambleCode, IParameter scrambleCodeOffset)
        {
            string annotation;
            // In auto mode only the auto-detect label is shown. In manual mode, with code 5 and
            // offset 2, the text becomes the primary annotation, then 5, then the offset
            // annotation, then 2.
            if (Data.SafeGet<IBooleanParameter>(GraphInfo.PrimaryScrambleCodeAuto).Value)
            {
                annotation = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ScrambleCodePriAnnot + " " + Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AutoDetect;
            }
            else
            {
                annotation = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ScrambleCodePriAnnot + " " + primaryScrambleCode.Value +
                    " " + Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ScrambleCodeOffsetAnnot + " " + scrambleCodeOffset.Value;
            }
            return annotation;
        }

        public GraphProperties YAxisAnnotationGraphProperties { get; private set; }

        #endregion Public Properties

        #region Protected Override Methods

        protected override void UpdateGraphProperties()
        {
            base.UpdateGraphProperties();
            // The annotation axis runs from YAxisRef down by the full span. For example, ref 0
            // with 10 per division over 10 divisions gives a top of 0 and a bottom of -100.
            YAxisAnnotationGraphProperties = new GraphProperties(GraphProperties.GraphDrawType, GraphProperties.XAxisMax, GraphProperties.XAxisMin,
                GraphProperties.YAxisRef, GraphProperties.YAxisRef - (GraphProperties.YAxisScalePerDiv * GraphProperties.NumberOfYAxisDivisions), GraphProperties.XCoordinateType,
                GraphProperties.YCoordinateType, GraphProperties.NumberOfYAxisDivisions, GraphProperties.IsPreviewMode, GraphProperties.IsGraticuleVisible, GraphProperties.IsTraceAnnotationVisible,
                GraphProperties.IsSweepIndicatorVisible, 0, 0, 10);
            NotifyOfPropertyChange(() => YAxisAnnotationGraphProperties);
        }

        protected override void UpdateMarkers()
        {
            // Markers cannot be laid out until the collection, its adapter and the view all exist.
            if ((Markers == null) || (MarkerAdapter == null) || (View == null))
            {
                return;
            }
            Markers.Background = ThemeUtils.GetDarkestColor(View);
            Markers.UpdateMarkerCollection(MarkerAdapter);
            foreach (var marker in Markers)
            {
                double range = GraphProperties.NumberOfYAxisDivisions * GraphProperties.YAxisScalePerDiv;
                // The position is moved by the axis span minus the reference, plus MarkerYOffset.
                // For example, a span of 100, a ref of 0, a marker at -20 and an offset of 0 gives
                // 80.
                marker.YPosition = (range - GraphProperties.YAxisRef) + marker.YPosition + MarkerYOffset;
            }
            NotifyOfPropertyChange(() => Markers);
        }

        protected override void UpdateResults()
        {
            SAListValue<double> symbolWidths = GraphInfo.SymbolWidthTrace.Value;
            bool isSpreadingCodeCompMode = SresCodeSpanComposite;
            ListValue spreadingCodes = GraphInfo.ActiveStateTrace.Value;
            int numberOfBars = spreadingCodes.Length;
            // When the trace is too short, the method returns before any trace field is touched,
            // so the bars from the last update stay on screen.
            if (numberOfBars < BASE_CODE_LENGTH_DOWNLINK)
            {
                return;
            }
            // Valid data length becomes maximum less than each data size
            if (symbolWidths.Length < spreadingCodes.Length)
            {
                return;
            }

            // The arrays are passed by ref so the helper can replace the fields, which are then
            // reused across updates.
            WcdmaCommonUtil.AllocateArray(ref _bars, numberOfBars);
            WcdmaCommonUtil.AllocateArray(ref _barToColors, numberOfBars);

            short baseLevel = MAX_CODE_LEVEL_DOWNLINK;
            for (int i = 0; i < numberOfBars; i++)
            {
                _bars[i] = WcdmaCommonUtil.CalcBarValue(baseLevel, System.Convert.ToInt32(symbolWidths[i]));
                // Bar colors come from the active-state values only in composite mode; otherwise
                // every bar gets color 0.
                _barToColors[i] = isSpreadingCodeCompMode ? System.Convert.ToInt32(spreadingCodes[i]) : 0;
            }
            // Update trace
            BarTrace trace = (BarTrace)Traces[0];
            trace.BarWidth = _bars;
            trace.BarBase = baseLevel;
            trace.BarToColors = _barToColors;

            // CDx Trace
            ListValue cdx = GraphInfo.CdxTrace.Value;
            // The CDx list is scaled with the current divisions, scale per division and reference
            // level into _drawData. That buffer is passed by ref and may be replaced, so its
            // length is read only after this call.
            CdpTraceUpdateUtil.TraceToDrawdata(cdx, ref _drawData, GetNumberOfYAxisDivisions(), ScalePerDivision.Value, ReferenceLevel.Value,
                BASE_CODE_LENGTH_DOWNLINK);
            trace.Update(_drawData, _drawData.Length, int.MaxValue, 0, 1);
            // The same BarTrace carries both the bars and the CDx line data.
            trace.IsVisible = true;
            NotifyOfPropertyChange(() => Traces);
        }

        #endregion Protected Override Methods

        #region Private Fields

        /// <summary>
        /// These buffers are kept between updates and refilled on each UpdateResults.
        /// </summary>
        private short[] _bars;
        private int[] _barToColors;
        private double[] _drawData;
        #endregion Private Fields
    }
}
