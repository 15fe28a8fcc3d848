using Agilent.SA.Instrument.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Dsp;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.DDemod;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Xsa.Presentation.Utils;
using Xsa.Presentation.Common;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NR5GEvm
{
	/// <summary>
	/// View Model of the IQ Constellation Trace.
	/// </summary>
	[View(typeof(IqConstellationTraceView))]
	internal class IqConstTrcViewModel : MccDemodTraceResultViewModelBase
    {
        #region internal members

        /// <summary>
        /// Carries the parameter and result keys that configure one graph; the view model only ever
        /// reads these strings as lookup keys or display units.
        /// </summary>
        internal class GraphViewInfo
        {
            internal string ResultName { get; set; }
            internal string GraphTitle { get; set; }

            internal string ITraceName { get; set; }
            internal string QTraceName { get; set; }
            internal string INormalizedTraceName { get; set; }
            internal string QNormalizedTraceName { get; set; }
            /// <summary>
            /// Key of an optional boolean parameter; when it is null the graph never switches units
            /// between normalized and volts.
            /// </summary>
            internal string IqNormalizeState { get; set; }
            internal MarkerTrace MarkerTraceType { get; set; }

            /// <summary>
            /// Key strings for the x-axis reference, width and reference position; each may be
            /// null, in which case the matching field below stays null.
            /// </summary>
            internal string XRef { get; set; }
            internal string XScaleWidth { get; set; }
            internal string XRefPos { get; set; }
            internal string YRef { get; set; }
            internal string YScalePerDiv { get; set; }
            internal string YRefPos { get; set; }
            internal Units YScaleRefUnits { get; set; }
            internal ValueConverter YScaleRefConverter { get; set; }
            internal Units YScaleDivUnits { get; set; }
            internal ValueConverter YScaleDivConverter { get; set; }
        }

        #endregion

        #region internal properties

        /// <summary>
        /// These stay null unless the matching GraphViewInfo key is non-null, and they are the
        /// parameters the x-axis dependency value watches.
        /// </summary>
        internal IDoubleParameter _xScaleRefData;
        internal IDoubleParameter _xScaleWidthData;
        internal IEnumParameter _xScaleRefPosData;
        internal IBooleanParameter _iqNormalizeState; 
        #endregion

        protected GraphViewInfo GraphInfo { get; set; }

        public ReferencePointsInfo ReferencePointCirclePositions { get; private set; }

        #region private member variables

        private ValueConverter _symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits, 2);
        /// <summary>
        /// Shared by the reference level, scale per division and marker Y values whenever
        /// normalization is off, giving volt units at two digits.
        /// </summary>
        private NumericConverter _voltConverter = new NumericConverter(new Units("V, mV, µV, nV"), 2);
        #endregion

        #region public constructors and destructors

        /// <summary>
        /// Initialize constructor.
        /// </summary>
		public IqConstTrcViewModel(
			GraphViewInfo graphViewInfo,
			IViewDataEx viewData,
			IViewModel parent,
            Locator locator,
            ServiceContext serviceContext,
            bool isCascadingResultMenu = true)
            : base(viewData, null, parent, locator, serviceContext, 16)
		{
			// GraphInfo has to be set before Initialize runs, because every step of Initialize
			// reads it.
			GraphInfo = graphViewInfo;

			// Can't call Initialize() in super because GraphInfo is not set, so do it here.
            if (typeof(IqConstTrcViewModel) == GetType())
			{
				// The exact-type check means a derived class skips this call and must run
				// Initialize itself once its own state is ready.
				Initialize();
			}
		}

        /// <summary>
        /// Initialize the view model.
        /// </summary>
		protected void Initialize()
		{
			MarkerAdapter = null;   // disable markers

            // The key map from ConstructValuesInfo goes to the base Initialize before the axis
            // values are added, since AddAxisValues sets units and converters on ReferenceLevel
            // and ScalePerDivision.
            Initialize(ConstructValuesInfo());

            if (GraphInfo.XRef != null)
            {
                // Fetched before AddAxisValues so the x-axis dependency value is built with these
                // parameters rather than nulls.
                _xScaleRefData = Data.SafeGet<IDoubleParameter>(GraphInfo.XRef);
            }

            if (GraphInfo.XScaleWidth != null)
            {
                _xScaleWidthData = Data.SafeGet<IDoubleParameter>(GraphInfo.XScaleWidth);
            }

            if (GraphInfo.XRefPos != null)
            {
                _xScaleRefPosData = Data.SafeGet<IEnumParameter>(GraphInfo.XRefPos);
            }

            if (GraphInfo.IqNormalizeState != null)
            {
                _iqNormalizeState = Data.SafeGet<IBooleanParameter>(GraphInfo.IqNormalizeState);
            }

            InitializeWindowTitle();

			InitializeTraces();

            AddAxisValues();

            // The normalization dependency value is created only when its parameter was found,
            // because its callback reads the parameter's value without a null check.
            if (_iqNormalizeState != null)
            {
                AddNormalizeStateDepValue();
            }

            SetMarkerXAnnotation();

            // Kept as a local value under the key "YAxisScaleType", which the YAxisType property
            // casts back out.
            LocalEnumValue<YAxisScaleType> scaleType = new LocalEnumValue<YAxisScaleType>("YAxisScaleType");
            scaleType.Value = YAxisScaleType.LogYAxis;
            AddValue(scaleType);
        }

        public LocalEnumValue<YAxisScaleType> YAxisType
        {
            get
            {
                return (LocalEnumValue<YAxisScaleType>)Values["YAxisScaleType"];
            }
        }

        /// <summary>
        /// Values construction method.
        /// </summary>
        /// <returns>Partial result for Initialize methods.</returns>
        protected ValuesInfo ConstructValuesInfo()
        {
            // Builds the three y-scale parameters with defaults of reference level 0, 0.4 per
            // division and bottom reference position.
            ValuesInfo vi = new ValuesInfo();

            // Prepare all stuff that is required by static result view-model
            IDoubleParameter refLevelParam = new DoubleParameter();
            refLevelParam.Value = 0;
            refLevelParam.Key = "NR5GEvmYRefLvl";
            IDoubleParameter scalePerDivParam = new DoubleParameter();
            scalePerDivParam.Key = "NR5GEvmYScalePerDiv";
            scalePerDivParam.Value = 0.4;
            scalePerDivParam.DefaultValue = 0.4;
            IEnumParameter refPositionParam = new EnumParameter(typeof(YRefPosition), true);
            refPositionParam.Key = "NR5GEvmYRefPosition";
            refPositionParam.DefaultValue = YRefPosition.BottomRef;
            refPositionParam.Value = YRefPosition.BottomRef;
           
            // The presence of the reference level key alone stands for all three; when it already
            // exists, the new objects are never added, so the entries already in Data keep their
            // values across view models.
            if (!Data.Contains("NR5GEvmYRefLvl"))
            {
                Data.Add(refLevelParam.Key, refLevelParam);
                Data.Add(scalePerDivParam.Key, scalePerDivParam);
                Data.Add(refPositionParam.Key, refPositionParam);
            }

            // The key map holds key strings, not the local parameter objects, so it points at
            // whatever is stored under those keys in Data.
            vi.KeyMap.Add("ReferenceLevel", refLevelParam.Key);
            vi.KeyMap.Add("ScalePerDivision", scalePerDivParam.Key);
            vi.KeyMap.Add("YRefPosition", refPositionParam.Key);
            return vi;
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            // Forces the reference level and scale per division annotations to redraw each time
            // the view is activated.
            UpdateScaleAnnotations();
        }

        /// <summary>
        /// Initialize the window title, which is a function of the graph title.
        /// </summary>
        protected void InitializeWindowTitle()
        {
            // The lambda reads GraphInfo.GraphTitle at each call, so a later change to that
            // property shows up in the title.
            WindowTitle.LabelFunc = () => { return GetWindowTitle(GraphInfo.GraphTitle); };
            // Name shares this exact delegate; UpdateWindowTitle later replaces only
            // WindowTitle.LabelFunc, so Name keeps returning the title built from
            // GraphInfo.GraphTitle.
            Name.GetFunction = WindowTitle.LabelFunc;
        }

        /// <summary>
        /// Change the title of the window.
        /// </summary>
        /// <param name="title">Graph title which windows title is based on.</param>
        public void UpdateWindowTitle(string title)
        {
            WindowTitle.LabelFunc = () => { return GetWindowTitle(title); };
            NotifyOfPropertyChange("WindowTitle");
        }

		/// <summary>
		/// Initializes the traces.
		/// </summary>
		protected void InitializeTraces()
		{
            // Creates the only trace; every other method in the class reaches it as Traces[0] and
            // casts it to ScalableConstlnTrace.
            Traces.Add(new ScalableConstlnTrace(0) { IsVisible = true, ZIndex = 1 });
            // Removes the existing "Graticule" entry and adds a local boolean under the same key,
            // starting with the graticule off.
            Values.Remove("Graticule");
            AddValue(new BooleanParamValue(new BooleanParameter { Value = false }, 
                "Graticule", BoolLabelType.OnOffType));
		}

        private void AddAxisValues()
        {
            AddValue(new LocalStringValue("XLeftRow1Value"));
            AddValue(new LocalStringValue("XRightRow1Value"));

            AddValue(new DependencyValue(Data, "XAxisDependencyValue", true,
                    _xScaleRefData,
                    _xScaleWidthData,
                    _xScaleRefPosData)
                {
                    ChangedAction = () =>
                    {
                        // While "Continuous Mode" is true, x-axis parameter changes do not
                        // recompute the graph or refresh the annotations here.
                        if (!Data.SafeGet<IBooleanParameter>("Continuous Mode").Value)
                        {
                            UpdateGraphProperties();
                            NotifyOfPropertyChange(() => Traces);
                            XLeftRow1Value.Value = GetXAxisLeftAnnot();
                            XRightRow1Value.Value = GetXAxisRightAnnot();
                        }
                    }
                }
            );
            // Watches the reference level, scale per division and reference position, and after a
            // change refreshes the same graph properties and x annotations as the x-axis handler.
            AddValue(new DependencyValue(Data, "YAxisDependencyValue", true,
                    _refLevelData,
                    _scalePerDivData,
                    _yRefPositionData)
            {
                ChangedAction = () =>
                {
                    if (!Data.SafeGet<IBooleanParameter>("Continuous Mode").Value)
                    {
                        UpdateGraphProperties();
                        NotifyOfPropertyChange(() => Traces);
                        XLeftRow1Value.Value = GetXAxisLeftAnnot();
                        XRightRow1Value.Value = GetXAxisRightAnnot();
                    }
                }
            }
            );

            // Units and converters for the y scale come from GraphViewInfo; the normalization
            // handler may overwrite them later.
            ReferenceLevel.Converter = GraphInfo.YScaleRefConverter;
            ReferenceLevel.Units = GraphInfo.YScaleRefUnits;

            ScalePerDivision.Converter = GraphInfo.YScaleDivConverter;
            ScalePerDivision.Units = GraphInfo.YScaleDivUnits;
        }

        private void AddNormalizeStateDepValue()
        {
            // Normalized I/Q shows the reference level, scale per division and marker Y as
            // unitless numbers with no converter; otherwise all three switch to volts through the
            // shared volt converter.
            AddValue(new DependencyValue(Data, "IqNormDepValue", _iqNormalizeState)
                {
                    ChangedAction = () =>
                    {
                        IBooleanParameter normalizeState = _iqNormalizeState;
                        if (normalizeState.Value == true)
                        {
                            ReferenceLevel.Units = Units.NoUnits;
                            ReferenceLevel.Converter = null;
                            ScalePerDivision.Units = Units.NoUnits;
                            ScalePerDivision.Converter = null;
                            InputMarkerY.Units = Units.NoUnits;
                            InputMarkerY.Converter = null;
                        }
                        else
                        {
                            ReferenceLevel.Units = UnitTerminations.VoltUnits;
                            ReferenceLevel.Converter = _voltConverter;
                            ScalePerDivision.Units = UnitTerminations.VoltUnits;
                            ScalePerDivision.Converter = _voltConverter;
                            InputMarkerY.Units = UnitTerminations.VoltUnits;
                            InputMarkerY.Converter = _voltConverter;
                        }
                    }
                }
            );
        }

        #region XAxis annotation

        private string GetXAxisLeftAnnot()
        {
            // Returns an empty string if the first trace is missing or is not a
            // ScalableConstlnTrace.
            if (Traces[0] != null && Traces[0] is ScalableConstlnTrace)
            {
                double val = ((ScalableConstlnTrace)(Traces[0])).XAxisLeft;
                // "V" is appended only when the normalization parameter exists and is false; a
                // graph without that parameter always shows a plain number formatted with
                // DisplayString at 4.
                if (_iqNormalizeState != null)
                {
                    if (_iqNormalizeState.Value == false)
                    {
                        return DDemodDisplayUtils.DisplayString(val, 4) + "V";
                    }
                    else
                    {
                        return DDemodDisplayUtils.DisplayString(val, 4);
                    }
                }
                else
                {
                    return DDemodDisplayUtils.DisplayString(val, 4);
                }
            }
            return string.Empty;
        }

        private string GetXAxisRightAnnot()
        {
            // Uses the same formatting rules as the left annotation, applied to the trace's right
            // edge.
            if (Traces[0] != null && Traces[0] is ScalableConstlnTrace)
            {
                double val = ((ScalableConstlnTrace)(Traces[0])).XAxisRight;
                if (_iqNormalizeState != null)
                {
                    if (_iqNormalizeState.Value == false)
                    {
                        return DDemodDisplayUtils.DisplayString(val, 4) + "V";
                    }
                    else
                    {
                        return DDemodDisplayUtils.DisplayString(val, 4);
                    }
                }
                else
                {
                    return DDemodDisplayUtils.DisplayString(val, 4);
                }
            }
            return string.Empty;
        }

        #endregion

        public LocalStringValue XLeftRow1Value
        {
            get
            {
                return (LocalStringValue)Values["XLeftRow1Value"];
            }
        }

        public LocalStringValue XRightRow1Value
        {
            get
            {
                return (LocalStringValue)Values["XRightRow1Value"];
            }
        }

        protected override double GetXAxisMax()
        {
            return GetDisplayXMaxPoints();
        }

        protected override double GetXAxisMin()
        {
            return GetDisplayXMinPoints();
        }

        private double GetXRefValue()
        {
            return 0;
        }

        private double GetXScaleWidth()
        {
            // Selects the carrier's parameter dictionary by appending the selected carrier number
            // to "MccMeasParamSet", for example "MccMeasParamSet0" for carrier 0.
            int currentCc = (int)_selectedCc.Value;
            IDataDictionary carrierData = 
                (IDataDictionary)Data["MccMeasParamSet" + currentCc];
            int fftLen = carrierData.SafeGetValue<int>("NR5GEvmFFTLen");
            int gsl = carrierData.SafeGetValue<int>("NR5GEvmGuardSubcarsLower");
            int gsu = carrierData.SafeGetValue<int>("NR5GEvmGuardSubcarsUpper");
            int analysisInterval = carrierData.SafeGetValue<int>("NR5GEvmMeasInt");
            // Example: FFT length 4096, lower guard 100, upper guard 96 and interval 2 give (4096
            // - 100 - 96) * 2 = 7800.
            return (fftLen - gsl - gsu) * analysisInterval;
        }

        private XRefPosition GetXRefPosition()
        {
            return XRefPosition.Left;
        }

        private int GetPointsPerSymbol()
        {
            return 1;
        }

        private double GetDisplayXMinPoints()
        {
            // With the Left position returned by GetXRefPosition, the minimum is always 0 * 1 = 0;
            // a Centered position with width 7800 would give -3900.
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                    return GetXRefValue() * GetPointsPerSymbol();
                case XRefPosition.Centered:
                    return (GetXRefValue() - GetXScaleWidth() / 2) * GetPointsPerSymbol();
                case XRefPosition.Right:
                    return (GetXRefValue() - GetXScaleWidth()) * GetPointsPerSymbol();
            }
            return GetXRefValue() * GetPointsPerSymbol();
        }

        private double GetDisplayXMaxPoints()
        {
            // With the Left position, the maximum is 0 + width, for example 7800 for a width of
            // 7800; Centered would give 3900 and Right would give 0.
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                    return (GetXRefValue() + GetXScaleWidth()) * GetPointsPerSymbol();
                case XRefPosition.Centered:
                    return (GetXRefValue() + GetXScaleWidth() / 2) * GetPointsPerSymbol();
                case XRefPosition.Right:
                    return (GetXRefValue()) * GetPointsPerSymbol();
            }
            return (GetXRefValue() + GetXScaleWidth()) * GetPointsPerSymbol();
        }

        private void UpdateScaleAnnotations()
        {
            ReferenceLevel.NotifyChange();
            ScalePerDivision.NotifyChange();
        }

        protected override void UpdateResults()
        {
            SymbolDrawType symbolDrawType = SymbolDrawType.HollowSquare;
            Color symbolColor = Colors.Blue;
            UInt16 shapeSize = 1;
            int numTotalPoints;
            double deltaX = 1;

            SpannedArray<float> iTrace = null;
            SpannedArray<float> qTrace = null;

            ListValueUtil.Copy<float, float>(_resultDic.SafeGet<SAListParameter<float>>(GraphInfo.ITraceName).Value, ref iTrace);
            ListValueUtil.Copy<float, float>(_resultDic.SafeGet<SAListParameter<float>>(GraphInfo.QTraceName).Value, ref qTrace);
            

            numTotalPoints = _resultDic.SafeGet<SAListParameter<float>>(GraphInfo.ITraceName).Value.Length;
            if (iTrace.Length == qTrace.Length && iTrace.Length >= numTotalPoints)
            {
                ScalableConstlnTrace trace = (ScalableConstlnTrace)Traces[0];
                // The maximum is clipped to the data length and clamped to 0 when not positive;
                // for example, with 5000 points and a display maximum of 7800, 5000 points are
                // drawn.
                int numMaxPoints = (int)GetDisplayXMaxPoints() > 0 ? (int)Math.Min(GetDisplayXMaxPoints(), (double)numTotalPoints) : 0;
                // A negative display minimum, such as -3900 for a centered reference, is clamped
                // to 0 so XStart never goes below the first point.
                int numMinPoints = (int)GetDisplayXMinPoints() > 0 ? (int)(GetDisplayXMinPoints()) : 0;
                
                // Hides the trace when nothing would be in range: either no points up to the
                // maximum, or a minimum past the end of the data.
                if (numMaxPoints <= 0 || numMinPoints > (numTotalPoints * GetPointsPerSymbol()))
                {
                    trace.IsVisible = false;
                }
                else
                {
                    trace.IsVisible = true;
                    trace.IsOnlySymbols = true;
                    trace.SymbolType = symbolDrawType;
                    trace.SymbolColor = symbolColor;
                    trace.ShapeSize = shapeSize;
                    trace.PointsPerSymbol = (short)GetPointsPerSymbol();
                    trace.XPointsPerSymbol = (short)GetPointsPerSymbol();
                    // Update gets the number of points to show and the full length; XStart and
                    // XDelta are set after it, fixing the x origin at the clamped minimum with
                    // unit spacing.
                    trace.Update(iTrace, qTrace, numMaxPoints, numTotalPoints);
                    trace.XStart = numMinPoints;
                    trace.XDelta = deltaX;
                }
            }

            UpdateIqRefTrace();
			// Traces is raised as changed once the data is in, and only then are the annotations
			// rebuilt from the trace's new left and right edges.
			NotifyOfPropertyChange(() => Traces);
            XLeftRow1Value.Value = GetXAxisLeftAnnot();
            XRightRow1Value.Value = GetXAxisRightAnnot();
        }

        private void UpdateIqRefTrace()
        {
        }

        protected void SetMarkerXAnnotation()
        {
        }

        private void ModifyAction(ParamValue pv)
        {
            if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
            {
                return;
            }
            int index = MarkerAdapter.GetSelectedNumber() - 1;
            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[index]);
            pv.IsVisible = MarkerAdapter.GetState(index) &&
                MarkerAdapter.GetTraceNumber(index) == 0;
            pv.NotifyChange();
            pv.LabelFunc = MarkerInfo.IsDelta(MarkerAdapter.GetMode(index)) ?
                (Func<string>)SoftpanelResources.Methods.MarkerDeltaTime :
                (Func<string>)SoftpanelResources.Methods.MarkerTime;
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
        }

        /// <summary>
        /// Marker movement including symbol snapping in Symbol Const Traces
        /// </summary>
        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            float[] xArr = (float[])Traces[0].BufferArrayX;
            float[] yArr = (float[])Traces[0].BufferArrayY;

            int step = GetPointsPerSymbol();

            double minDist = double.MaxValue;
            int index = -1;
            // Counts the symbol points: with 10 points and a step of 3 this gives (10 - 1) / 3 + 1
            // = 4, checking indices 0, 3, 6 and 9; with a step of 1 it gives all 10.
            int arrLengt = (Traces[0].TotalNumberOfPoints - 1) / step + 1;

            for (int i = 0; i < arrLengt; i++)
            {
                int arrIndex = i * step;
                // Squared Euclidean distance in the I/Q plane; the square root is not needed to
                // compare distances.
                double distance = Math.Pow((xArr[arrIndex] - xValue), 2) + Math.Pow((yArr[arrIndex] - yValue), 2);
                // The strict comparison keeps the first point found when two are equally close.
                if (distance < minDist)
                {
                    minDist = distance;
                    index = i;
                }
            }

            if (index >= 0)
            {
                // The marker is set to the symbol number i, not the buffer index i * step; when no
                // point was checked, the marker is left where it was.
                MarkerAdapter.SetX(markerIndex, index);
            }
        }
        #endregion
    }
}
