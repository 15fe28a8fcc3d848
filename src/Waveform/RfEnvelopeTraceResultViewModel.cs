/*
 * Presents the RF envelope of a waveform capture as a single line trace with markers, a trigger
 * level line and a context menu. Construction builds a marker adapter and, for the exact class
 * only, runs Initialize. Initialize registers values, prepares one trace and builds the context
 * menus last; subclasses call it themselves after adjusting their own state. Each result update
 * runs the base update and then copies the WAV_RfEnvelopeTrace samples into that trace. The Y-axis
 * limits are derived from the reference level, the scale per division and the reference position.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Xsa.Presentation.LteAdvCevm;

namespace Xsa.Presentation.Waveform
{
    [ViewAttribute(typeof(RfEnvelopeTraceResultView))]
    public class RfEnvelopeTraceResultViewModel : WaveformTraceResultViewModel
    {
        public RfEnvelopeTraceResultViewModel(
            IViewDataEx viewData,
            ValuesInfo  vi,
            IViewModel  parent,
            Locator     locator,
            ServiceContext serviceContext) :
                base(viewData, vi, parent, locator, serviceContext)
        {
            MarkerAdapter = ResultsCommon.CreateMarkerAdapter(viewData, true);

            // Only the most derived class runs Initialize, so it happens after that class's
            // constructor work; a subclass that clears MarkerAdapter can finish this before
            // Initialize reads it.
            if (GetType() == typeof(RfEnvelopeTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        /// <summary>
        /// Uses the default WAV parameter-key map from InitValuesInfo.
        /// </summary>
        public RfEnvelopeTraceResultViewModel(
            IViewDataEx viewData,
            IViewModel  parent,
            Locator     locator,
            ServiceContext serviceContext) :
                this(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            ResultName = "Rf Envelope";
            // Exactly one trace is prepared, and UpdateTraces writes only Traces[0].
            PrepareTraces(1);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.RfEnvelope);
            Name.GetFunction      = SoftpanelResources.Methods.RfEnvelope;

            // TriggerLineLevel returns the current Trigger Level value each time it is evaluated;
            // the same parameter is also handed to the ComputedValue constructor.
            var trigLevel = Data.SafeGet<IDoubleParameter>("Trigger Level");
            AddValue(new ComputedValue<double>(Data, "TriggerLineLevel", true, trigLevel)
            {
                GetFunction = () => trigLevel.Value
            });

            var trigSource = Data.SafeGet<IEnumParameter>("TriggerSource");
            // TriggerLineVisible is true only when the trigger source equals RfEnvelope, and false
            // for every other source.
            AddValue(new ComputedValue<bool>(Data, "TriggerLineVisible", true, trigSource)
            {
                GetFunction = () => trigSource.Value.Equals(Agilent.SA.Types.TriggerSource.RfEnvelope)
            });

            // Runs last so that the values added above already exist. The method is virtual and
            // reads MarkerAdapter, which a subclass may replace or clear before Initialize runs.
            InitializeContextMenus();
        }

        /// <summary>
        /// Both properties look up entries that are added in Initialize, so they are meaningful
        /// only after Initialize has run.
        /// </summary>
        public ComputedValue<double> TriggerLineLevel   => (ComputedValue<double>)Values["TriggerLineLevel"];
        public ComputedValue<bool>   TriggerLineVisible => (ComputedValue<bool>)Values["TriggerLineVisible"];
        protected static  ValuesInfo InitValuesInfo()
        {
            var info = new ValuesInfo();

            info.KeyMap.Add("XScaleRef",        "WAV_XRefLevel_RfEnv");
            info.KeyMap.Add("XScalePerDiv",     "WAV_XScalePerDiv_RfEnv");
            info.KeyMap.Add("XScaleRefPos",     "WAV_XRefPosition_RfEnv");
            info.KeyMap.Add("XLeftRow2Value", "WAV_InfoBw");
            info.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.DigitalIFBw);
            info.KeyMap.Add("XLeftPopup1",    "WAV_XRefLevel_RfEnv");
            info.KeyMap.Add("XLeftPopup2",    "WAV_InfoBw");
            info.KeyMap.Add("XCenterRow1Value", "WAV_XScalePerDiv_RfEnv");
            info.KeyMap.Add("XCenterPopup1",    "WAV_XScalePerDiv_RfEnv");
            info.KeyMap.Add("XRightRow2_1Value", "WAV_CaptureTime");
            info.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.MeasTime);
            info.KeyMap.Add("XRightRow2_2Value",   "WAV_ActualAcqPoints");
            info.KeyMap.Add("XRightPopup1",    "WAV_XScalePerDiv_RfEnv");
            info.KeyMap.Add("XRightPopup2",    "WAV_CaptureTime");
            info.KeyMap.Add("ReferenceLevel",   "WAV_YRefLevel_RfEnv");
            info.KeyMap.Add("ScalePerDivision", "WAV_YScalePerDiv_RfEnv");
            info.KeyMap.Add("YRefPosition",     "WAV_YRefPosition_RfEnv");
            info.KeyMap.Add("YAutoScaling",     "WAV_YAutoScale_RfEnv");
            info.KeyMap.Add("YAxisUnit",        "Y Axis Unit");
            info.KeyMap.Add("InputZ",        "Impedance");
            // Restricts ReferenceLevel to the dBm-only unit terminations.
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);

            var yRefPositions = new List<object> { YRefPosition.Top, YRefPosition.Center, YRefPosition.Bottom };
            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists.Add("YRefPosition", yRefPositions);

            var units = new List<object> { AntennaAmplitudeUnit.RfEnvelope};
            info.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
            info.EnumTypeLists.Add("YAxisUnit", units);

            // Identity map for positions 0 to 2, stored under the base class XREFPOS_MAP_KEY.
            var map = new Dictionary<int, int> { { 0, 0 }, { 1, 1 }, { 2, 2 } };
            info.MiscItems[XREFPOS_MAP_KEY] = map;

            return info;
        }

        protected override void UpdateResults()
        {
            // The base results are updated first, so the trace is refreshed on every result
            // update.
            base.UpdateResults();

            UpdateTraces();
        }

        protected virtual void UpdateTraces()
        {
            var RfEnvelopeTrace = Data.SafeGet<NativeSingleListParameter>("WAV_RfEnvelopeTrace");
            var sampleInterval = Data.SafeGet<ITimeParameter>("WAV_SampleInterval").Value;

            // Fewer than two samples leaves Traces[0] unchanged, including its visibility.
            if (RfEnvelopeTrace.Value.Length < 2)
            {
                return;
            }
            Traces[0].Update(RfEnvelopeTrace.Value, 0, sampleInterval, RfEnvelopeTrace.Value.Length);
            Traces[0].IsVisible = true;

            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Computes the top of the Y axis. With refLevel -10, scalePerDiv 10 and 10 divisions,
        /// Bottom gives -10 + 100 = 90, Center gives -10 + 10 * 5 = 40 and Top gives -10. The
        /// division count is halved by integer division, so 9 divisions give 4.
        /// </summary>
        protected override double GetYAxisMax(
            IDoubleParameter refLevelData,
            IDoubleParameter scalePerDivData,
            IEnumParameter   yRefPositionData,
            int              numYDivision)
        {
            var retVal = 0.0;
            var refLevel = refLevelData.Value;
            var scalePerDiv = scalePerDivData.Value;
            // A null position parameter falls back to enum value 0, and any value other than
            // Bottom, Center or Top throws ArgumentOutOfRangeException.
            var yRefPosition = (YRefPosition)(yRefPositionData?.Value ?? 0);
            switch (yRefPosition)
            {
                case YRefPosition.Bottom:
                    retVal = refLevel + scalePerDiv * numYDivision;
                    break;
                case YRefPosition.Center:
                    retVal = refLevel + scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    retVal = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }

            return retVal;
        }

        /// <summary>
        /// Computes the bottom of the Y axis, mirroring GetYAxisMax. With the same numbers, Bottom
        /// gives -10, Center gives -10 - 50 = -60 and Top gives -10 - 100 = -110. For Top and
        /// Bottom, Max minus Min is always scalePerDiv times numYDivision.
        /// </summary>
        protected override double GetYAxisMin(
            IDoubleParameter refLevelData,
            IDoubleParameter scalePerDivData,
            IEnumParameter   yRefPositionData,
            int              numYDivision)
        {
            var retVal = 0.0;
            var refLevel = refLevelData.Value;
            var scalePerDiv = scalePerDivData.Value;
            var yRefPosition = (YRefPosition)(yRefPositionData?.Value ?? 0);
            switch (yRefPosition)
            {
                case YRefPosition.Bottom:
                    retVal = refLevel;
                    break;
                case YRefPosition.Center:
                    retVal = refLevel - scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    retVal = refLevel - scalePerDiv * numYDivision;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }

            return retVal;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            // Requests line drawing for the trace.
            return GraphDrawType.DrawLine;
        }

        /// <summary>
        /// Registers two properties items, three marker-mode choices (Off, Normal and DeltaPair)
        /// and two peak-search actions, then calls CreateItems once every item is registered.
        /// </summary>
        protected virtual void InitializeContextMenus()
        {
            var modeParam = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // The modifier sets the mode array's ActiveIndex to the selected marker minus one, so
            // selected marker 3 edits index 2. Off is the default mode.
            var markerModeParam = new EnumParamValue(modeParam, (int)eMarkerMode.Off, typeof(eMarkerMode))
            {
                Modifier = new ValueModifier<ParamValue>(
                        paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1,
                        selectedMarkerParameter)
            };
            AddValue(markerModeParam);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(
                    () => EnumUtils.GetGuiName(eMarkerMode.Off),
                    markerModeParam,
                    eMarkerMode.Off);
            ContextMenuViewModel.RegisterMarkerModeItem(
                    () => EnumUtils.GetGuiName(eMarkerMode.Normal),
                    markerModeParam,
                    eMarkerMode.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(
                    () => EnumUtils.GetGuiName(eMarkerMode.DeltaPair),
                    markerModeParam,
                    eMarkerMode.DeltaPair);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(
                    SoftpanelResources.Methods.PeakSearch,
                    () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(
                    SoftpanelResources.Methods.NextPeak,
                    () => ExecuteMarkerAction("NextPeakAction"));

            ContextMenuViewModel.CreateItems();
        }
    }
}
