/*
 * Drives a time-domain graph of the raw demodulated waveform, with up to ten limit lines and touch
 * circles for the selected limit. The constructor hands the key map from InitValuesInfo to the
 * base class, sets up the marker adapter, runs Initialize to create the traces, the touch handler
 * and the context menu, and then records the demod type. On each results update, UpdateTraces
 * fills trace 0 from the raw data list and calls UpdateLimitLines. UpdateLimitLines hides every
 * limit trace, then redraws into traces 1 to 10 only those limits that are on and have matching,
 * non-empty X and Y display data. The Y-axis bounds come from the reference level, the scale per
 * division and the reference position.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using Xsa.Presentation.Graph;
using MarkerMode = Agilent.SA.Types.MarkerMode;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(RawDemodWaveformTraceView))]
    public class RawDemodWaveformTraceViewModel : WaveformTraceResultViewModel
    {
        #region Constructor
        public RawDemodWaveformTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext):
            base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            // Local reference to Demod
             IDemodMeasInfoProvider measInfoProvider = (IDemodMeasInfoProvider)Measurement.GetInterface<IDemodMeasInfoProvider>();
 
            // Marker
             MarkerAdapter = new ADemodMarkerAdapter(viewData);
             // Maps trace number 7 to trace 0 and every other trace number to -1.
             MarkerAdapter.TraceNumberConverter = ((Func<int, int>)((n) => { return (n == 7) ? 0 : -1; }));
                
            //Create all initialization values required
            if (this.GetType() == typeof(RawDemodWaveformTraceViewModel))
            {
                // For a subclass this call is skipped, so Initialize runs here only when the exact
                // type is this class.
                this.Initialize(this.ValuesInfo);
            }

            // Demod Type
            LocalEnumValue<DemodType> demodTypeValue = new LocalEnumValue<DemodType>("CDemodType");
            // The demod type is read once, at construction, and is not refreshed by later updates.
            demodTypeValue.Value = measInfoProvider.DemodType;
            AddValue(demodTypeValue);
        }
        #region Initialization Helpers
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // Trace Title
            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.RawDemodWaveform); };

            // Result
            ResultName = "Raw Demod Waveform";

            // Measurement 
            Name.GetFunction = SoftpanelResources.Methods.RawDemodWaveform;

            // ResultNumber
            ResultNumber = 5;

            // For showing time at marker
            if (info.KeyMap.ContainsKey("XCenterRow2Value"))
            {
                // Only added when the key map holds this key; InitValuesInfo always adds it, so
                // the XCenterRow2Value property can find it for this class.
                NumericParamValue value = new NumericParamValue(Data, "XCenterRow2Value", info.KeyMap, true);
                value.LabelFunc = SoftpanelResources.Methods.AtMark;
                AddValue(value);
            }

            // Reference Level  
            ReferenceLevel.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            // Scale per division gets the same units as the reference level.
            ScalePerDivision.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            // Traces
            for (int i = 0; i < NumOfLimitTraces + 1; i++)
            {
                // Creates NumOfLimitTraces + 1 traces, 11 with the default of 10: index 0 holds
                // the raw waveform and indexes 1 to 10 hold the limit lines.
                Traces.Add(new DisplayTrace(i));
            }

            // Touchable Limit Lines
            if (ViewData != null)
            {   
                // LimitCircleHandler is created only when ViewData exists, which is why
                // UpdateLimitLines checks it for null before disabling it. The three view-data
                // keys are the same ones UpdateLimitLines reads to place the circles.
                LimitCircleHandler = new TouchableCircleHandler(ViewData,
                         "SelectedLimitIndex",
						 "SelectedLimitXArray",
						 "SelectedLimitYArray",
						 null,
						 null);

				LimitCircleHandler.Span = this.ScalePerDivision;
				LimitCircleHandler.ScalePerDiv = this.ScalePerDivision;
                LimitCircleHandler.FrequencyOffset = null;
            }
            // Context Menu
            InitializeContextMenus();
        }
        #endregion Initialization Helpers
        #region Properties
        /// <summary>
        /// When true and ViewData exists, UpdateLimitLines enables the circle handler and rebuilds
        /// TouchableCirclePositions; otherwise it disables the handler.
        /// </summary>
        public bool ShowLimitLineCircle { get; set; }

        // Callback data for touch
        public DrawCircleInfo TouchableCirclePositions { get; private set; }

        // Circle Handler
        public TouchableCircleHandler LimitCircleHandler { get; set; }
        #endregion Properties
        #region Demod Results      
        public LocalEnumValue<DemodType> CDemodType
        {
            get
            {
                // Added by the constructor after Initialize, so reading this property before
                // construction ends would not find the key.
                return (LocalEnumValue<DemodType>)Values["CDemodType"];
            }
        }

        public NumericParamValue XCenterRow2Value
        {
            get
            {
                return (NumericParamValue)Values["XCenterRow2Value"];
            }
        }
        #endregion Demod Results
        #region Values Info 
        protected static ValuesInfo InitValuesInfo()
        {            
            ValuesInfo info = new ValuesInfo();
            // Maps view-side keys to data parameter names. Most targets end in 5, which matches
            // the ResultNumber of 5 set in Initialize.
            info.KeyMap.Add("XScaleRef", "XReferenceLevel5");
            info.KeyMap.Add("XScalePerDiv", "XScalePerDiv5");
            info.KeyMap.Add("XScaleRefPos", "XReferencePosition5");
            info.KeyMap.Add("XLeftRow1Value", "XReferenceLevel5");
            info.KeyMap.Add("XLeftRow2Value", "ActualInfoBandwidth");
            info.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.InfoBw);
            info.KeyMap.Add("XLeftPopup1", "XReferenceLevel5");
            info.KeyMap.Add("XCenterRow1Value", "XScalePerDiv5");
            info.KeyMap.Add("XCenterPopup1", "XScalePerDiv5");
            info.KeyMap.Add("XCenterRow2Value", "PostDemodActualSampleInterval");
            info.KeyMap.Add("XRightRow1Value", "XStopTime5");
            info.KeyMap.Add("XRightRow2_1Value", "DemodTime");
            info.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.MeasTime);
            info.KeyMap.Add("XRightRow2_2Value", "PostDemodActualNumberOfSamples");
            info.KeyMap.Add("XRightPopup2", "DemodTime");
            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel5");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv5");
            info.KeyMap.Add("YRefPosition", "YReferencePosition5");
            info.KeyMap.Add("InputZ", "Impedance");
            // The list order Top, Center, Bottom sets the order in which the reference-position
            // choices are listed.
            List<Object> objList = new List<object>() { YRefPosition.Top, YRefPosition.Center, YRefPosition.Bottom };
            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists.Add("YRefPosition", objList);
            // Identity map for the X reference positions 0, 1 and 2.
            info.MiscItems[XREFPOS_MAP_KEY] = new Dictionary<int, int>()
            {
                { 0, 0 }, 
                { 1, 1 }, 
                { 2, 2 }
            };
            return info;
        }
        #endregion Values Info
        #region Context Menu
        private void InitializeContextMenus()
        {
            // Form the Marker Mode parameter
            IParameterArray markerMode = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // Wraps the marker mode array parameter so that one entry at a time is edited.
            EnumParamValue markerModePV = new EnumParamValue(markerMode, 0, typeof(MarkerMode), null);
            // Tied to the selected marker, so the active entry follows it: selected marker 1 edits
            // index 0, and marker 3 edits index 2.
            markerModePV.Modifier = new ValueModifier<ParamValue>(
                paramValue => { paramValue.ActiveIndex = selectedMarker.Value - 1; },
                selectedMarker
            );

            AddValue(markerModePV);

            // Context Menu            
            // Properties
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // Each mode item sets markerModePV to its MarkerMode value; the label is the GUI name
            // of that mode.
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return EnumUtils.GetGuiName(MarkerMode.Single); }, markerModePV, MarkerMode.Single);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return EnumUtils.GetGuiName(MarkerMode.Delta); }, markerModePV, MarkerMode.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return EnumUtils.GetGuiName(MarkerMode.BandPower); }, markerModePV, MarkerMode.BandPower);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return EnumUtils.GetGuiName(MarkerMode.Off); }, markerModePV, MarkerMode.Off);

            // Peak Search
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => { ExecuteMarkerAction("m_maxPeakSearch"); });
            // Each peak-search item runs a named marker action on the current marker.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => { ExecuteMarkerAction("m_nextPeakSearch"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => { ExecuteMarkerAction("m_minPeakSearch"); });
            
            // Must run after every Register call so that the items above are built into the menu.
            ContextMenuViewModel.CreateItems();
        }
        #endregion Context Menu
        #region Graph Updates
        protected override void UpdateResults()
        {
            UpdateTraces();
        }

        private void UpdateTraces()
        {
            // The sample interval gives the X step between samples, and the X axis starts at 0.
            SAListParameter<float> rawTrace = Data.SafeGet<SAListParameter<float>>("DemodRawDataTrace");
            double xDelta = Data.SafeGet<ITimeParameter>("PostDemodActualSampleInterval").Value;
            // When the raw list is null or empty, trace 0 keeps whatever it last showed and its
            // visibility is left unchanged.
            if (rawTrace.Value != null && rawTrace.Value.Length > 0)
            {
                Traces[0].Update(rawTrace.Value, 0, xDelta, rawTrace.Value.Length);
                Traces[0].IsVisible = true;
            }
            UpdateLimitLines();
            // Raised after both the raw trace and the limit traces change, so the graph redraws
            // once per update.
            NotifyOfPropertyChange(() => Traces);
        }

		private void UpdateLimitLines()
		{
			ADemodMeasurement measurement = (ADemodMeasurement)Measurement;
			ADemodLimitHandler limitHandler = measurement.LimitHandler;

			// Initialize all limit line parameters just incase data
			// is not assigned
			InitializeLimitLineParameters();

			// Limit i is drawn in Traces[i + 1]. Traces holds NumOfLimitTraces + 1 entries, so
			// this loop relies on NumLimits being at most 10.
			for (int i = 0; i < limitHandler.NumLimits; i++)
			{
				ADemodLimit limit = limitHandler[i];
				// Marks the limit as handled by this update.
				limit.Changed = false;
				//Bail out early if limit line display values are not defined
				if ( limit.LimitLineXDisplay.Count == 0  
					|| limit.LimitLineXDisplay.Count != limit.LimitLineYDisplay.Count 
					|| !limit.On )
				{
					// InitializeLimitLineParameters has already hidden this trace; setting it
					// again keeps skipped limits hidden regardless of order.
					int idx = GetLimitTraceIndex(i);
					Traces[idx].IsVisible = false;
					continue;
				}
				// Only limits that are on reach this line, so limit.On is true here.
				measurement.SetLimitHandler(i, limit.On);
				UpdateLimitTrace(i, limit, limit.LimitLineXDisplay.ToArray(), limit.LimitLineYDisplay.ToArray(), limit.LimitLineXDisplay.Count);
			} 

			if (ViewData != null && ShowLimitLineCircle)
			{
				LimitCircleHandler.Enabled = true;
				int selectedLimitIndex = (int)ViewData["SelectedLimitIndex"].Value;
				IListParameter SelectedLimitXArray = (IListParameter)ViewData["SelectedLimitXArray"].Value;
				IListParameter SelectedLimitYArray = (IListParameter)ViewData["SelectedLimitYArray"].Value;
				// If either array is missing, the method returns without touching
				// TouchableCirclePositions, so the circles from the previous update stay in place.
				if (SelectedLimitXArray == null || SelectedLimitYArray == null)
				{
					return;
				}

				double[] limitLineXValues = new double[SelectedLimitXArray.Value.Length];
				for (int i = 0; i < limitLineXValues.Length; i++)
				{
					// Each X point goes through AddFrequencyOffset before drawing; Y points are
					// used unchanged.
					limitLineXValues[i] = AddFrequencyOffset((double)SelectedLimitXArray.Value[i]);
				}

				TouchableCirclePositions = new DrawCircleInfo(limitLineXValues, (double[])SelectedLimitYArray.Value.ToArray(), selectedLimitIndex, 0, 0, false);
				NotifyOfPropertyChange(() => TouchableCirclePositions);
			}
			else if (LimitCircleHandler != null)
			{
				LimitCircleHandler.Enabled = false;
			}
        }
		private void UpdateLimitTrace(int index, ADemodLimit limit, double[] limitXTrace, double[] limitYTrace, int limitTraceLength)
		{
			int idx = GetLimitTraceIndex(index);
			// The X and Y display lists are passed with their shared count, which the caller has
			// already checked to be equal and non-zero.
			Traces[idx].Update(limitXTrace, limitYTrace, limitTraceLength, limitTraceLength, 0);
			Traces[idx].IsVisible = true;
			// The Upper flag decides whether the trace is drawn as an upper or a lower limit.
			if (limit.Upper)
			{
				Traces[idx].LimitType = LimitType.Upper;
			}
			else
			{
				Traces[idx].LimitType = LimitType.Lower;
			}
		}
        #endregion Graph Updates

        #region Limit Line
        /// <summary>
        /// Set by its initializer before the base constructor runs, so Initialize already sees 10
        /// when it sizes Traces.
        /// </summary>
        private int NumOfLimitTraces = 10;
        /// <summary>
        /// Clears the limit and margin trace links on Traces[i], and hides and labels Traces[i +
        /// 1]. The label numbers from 1, so limit 0 is shown as "1" in the LimitFormat text.
        /// </summary>
        private void InitializeLimitLineParameters()
        {
            for (int i = 0; i < NumOfLimitTraces; i++)
            {
                Traces[i].LimitTraceNumberUpper = null;
                Traces[i].LimitTraceNumberLower = null;
                Traces[i].MarginTraceNumberUpper = null;
                Traces[i].MarginTraceNumberLower = null;
                int idx = GetLimitTraceIndex(i);
                Traces[idx].IsVisible = false;
                Traces[idx].LabelText = String.Format(SoftpanelResources.LimitFormat, (i + 1).ToString());
            }
        }

        /// <summary>
        /// Offset of 1 because trace 0 holds the raw waveform; for example, limit 2 maps to trace
        /// 3.
        /// </summary>
        private int GetLimitTraceIndex(int index)
        {
            return index + 1;
        }
        #endregion Limit Line

        #region Overrides for Inherited Members
        #region Y-axis bounds
        /// <summary>
        /// With no reference-position parameter, the reference is treated as Top. Example with ref
        /// 0, 10 per division and 10 divisions: Top gives a max of 0, Center gives 50 and Bottom
        /// gives 100.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double max = 0;
            double refLevel = refLevelData.Value;
            double spd = scalePerDivData.Value;
            YRefPosition yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    // numYDivision / 2 is integer division, so with 9 divisions the half is 4, and
                    // the axis spans only 8 divisions around the reference.
                    max = refLevel + (spd * (numYDivision / 2));
                    break;
                case YRefPosition.Top:
                    max = refLevel;
                    break;
                case YRefPosition.Bottom:
                    max = refLevel + (spd * numYDivision);
                    break;
                default:
                    // Any position other than Top, Center or Bottom throws rather than returning a
                    // bound.
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }

            return max;
        }

        /// <summary>
        /// Mirrors GetYAxisMax. With ref 0, 10 per division and 10 divisions: Top gives a min of
        /// -100, Center gives -50 and Bottom gives 0.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double min = 0;
            double refLevel = refLevelData.Value;
            double spd = scalePerDivData.Value;
            YRefPosition yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    min = refLevel - (spd * (numYDivision / 2));
                    break;
                case YRefPosition.Top:
                    min = refLevel - (spd * numYDivision);
                    break;
                case YRefPosition.Bottom:
                    min = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }

            return min;
        }
        #endregion Y-axis bounds
        protected override GraphDrawType GetGraphDrawType()
        {
            // The traces carry line-list data, so the graph draws them as connected lines.
            return GraphDrawType.LineListData;
        }
        #endregion Overrides for Inherited Members



        /// <summary>
        /// Builds the same title text that WindowTitle.LabelFunc returns in Initialize.
        /// </summary>
        private String GetRawDemodWindowTitle()
        {
            return GetWindowTitle(SoftpanelResources.RawDemodWaveform);
        }
        #endregion Constructor
    }
}
