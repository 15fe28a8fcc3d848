/*
 * Builds the graph view model for the spurious emission trace. The constructor runs Initialize
 * only for the exact type. Initialize maps amplitude keys, creates three display traces, fills the
 * start/stop arrays and adds annotation values. Every annotation getter is evaluated lazily and
 * reads per-range parameter arrays at the index derived from the displayed range number.
 * UpdateResults copies the current range's detector and limit-line data into the traces, or hides
 * them all when that range is off. The axis limits read the same start/stop arrays, so Initialize
 * must run before any axis query or result update.
 */
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Agilent.SA.Dsp;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Instrument.Shared;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Trigger = Agilent.SA.Measurements.Analog.Trigger;
using IParameter = Keysight.SA.Data.IParameter;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using DetectorSelection = Agilent.SA.MAC.SpuriousEmission.DetectorSelection;
using Agilent.SA.Graph;
using SpurDataName = Agilent.SA.Measurements.SpuriousEmission.SpuriousEmissionNameStrings;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// The constructor's exact-type check lets a subclass such as CaldemexSpurTraceViewModel call
    /// Initialize from its own constructor instead.
    /// </summary>
    [View(typeof(SpurTraceView))]
    public class SpurTraceViewModel : TraceResultViewModelBase
    {
        /// <summary>
        /// Per-range start frequencies, chosen in Initialize. They feed both the XStart annotation
        /// (formatted) and GetXAxisMin (raw value).
        /// </summary>
        private IDoubleParameterArray _xStartArray;
        /// <summary>
        /// Per-range stop frequencies, chosen the same way. They feed the XStop annotation and
        /// GetXAxisMax.
        /// </summary>
        private IDoubleParameterArray _xStopArray;

        public SpurTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
            ServiceContext serviceContext)
            : base(viewData, null, parent, locator, serviceContext)
        {
            ResultName = "Trace";

            // Derived classes run the same check against their own type and call Initialize
            // themselves, so setup runs only once.
            if (GetType() == typeof(SpurTraceViewModel))
            {
                Initialize();
            }

            // Every marker trace number is mapped to 0, whatever number the adapter passes in.
            MarkerAdapter.TraceNumberConverter = n => 0;
        }

        protected void Initialize()
        {
            // KeyMap links the view's value names to data dictionary entry names used when the
            // amplitude values are set up.
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            // The hook runs before Initialize(info), so any unit restriction it adds is already in
            // info when the values are built. The Caldemex override adds none.
            SetRefValueUnitermination(info);
            Initialize(info);

            // Three traces are created. UpdateResults fills index 0 with the detector 1 result,
            // index 1 with the detector 2 result and index 2 with the limit line.
            for (var index = 0; index < 3; index++)
            {
                Traces.Add(new DisplayTrace(index));
            }

            // When the dictionary has a "Frequency Offset" entry, the UI variants of the range
            // start/stop arrays are used for both annotations and axes.
            var dependentSweepTypeExists = Data.Contains("Frequency Offset");

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;

            _xStartArray = dependentSweepTypeExists
                ? Data.SafeGet<IDoubleParameterArray>(SpurDataName.RangeStartFrequencyUIArray)
                : Data.SafeGet<IDoubleParameterArray>(SpurDataName.RangeStartFrequencyArray);

            var start = new ResultValueEx("XStart");
            start.LabelFunc = SoftpanelResources.Methods.Start;
            // The index is recomputed on every read, so the annotation follows range changes. For
            // example, displayed range 3 reads element 2.
            start.GetFunction = () => _xStartArray[GetCurrentRangeIndex(Data)].FormattedValue;
            AddValue(start);

            _xStopArray = dependentSweepTypeExists
                ? Data.SafeGet<IDoubleParameterArray>(SpurDataName.RangeStopFrequencyUIArray)
                : Data.SafeGet<IDoubleParameterArray>(SpurDataName.RangeStopFrequencyArray);

            var stop = new ResultValueEx("XStop");
            stop.LabelFunc = SoftpanelResources.Methods.Stop;
            stop.GetFunction = () => _xStopArray[GetCurrentRangeIndex(Data)].FormattedValue;
            AddValue(stop);

            var rangeRbwArray = Data.SafeGet<IFrequencyParameterArray>(SpurDataName.RangeResBwArray);
            var rbw = new ResultValueEx("Rbw");
            rbw.LabelFunc = SoftpanelResources.Methods.ResBw;
            rbw.GetFunction = () => rangeRbwArray[GetCurrentRangeIndex(Data)].FormattedValue;
            Values.Add(rbw);

            var rangeVbwArray = Data.SafeGet<IFrequencyParameterArray>(SpurDataName.RnageVideoBwArray);
            var vbw = new ResultValueEx("Vbw");
            vbw.LabelFunc = SoftpanelResources.Methods.VideoBw;
            // GetVbwAnnotation may add a trailing asterisk, so this getter does not read the array
            // directly.
            vbw.GetFunction = () => GetVbwAnnotation(rangeVbwArray);
            AddValue(vbw);

            var actualSweepTypeArray = Data.SafeGet<IEnumParameterArray>(SpurDataName.SweepTypeActualArray);
            var rangeSweepTimeArray = Data.SafeGet<ITimeParameterArray>(SpurDataName.RangeSweepTimeArray);
            var sweepTime = new ResultValueEx("SweepTime");
            // The label is blanked when the current range's actual sweep type is FFT, because no
            // sweep time applies then.
            sweepTime.LabelFunc = () =>
            {
                var currentRangeIndex = GetCurrentRangeIndex(Data);
                var isFft = ((AcquisitionTech) actualSweepTypeArray[currentRangeIndex].Value)
                    .Equals(AcquisitionTech.Fft);
                return !isFft ? SoftpanelResources.Sweep : "";
            };
            // For FFT ranges the value shows the FFT text instead of the range's sweep time.
            sweepTime.GetFunction = () =>
            {
                var currentRangeIndex = GetCurrentRangeIndex(Data);
                var isFft = ((AcquisitionTech) actualSweepTypeArray[currentRangeIndex].Value)
                    .Equals(AcquisitionTech.Fft);
                return !isFft ? rangeSweepTimeArray[currentRangeIndex].FormattedValue : SoftpanelResources.FFT;
            };
            Values.Add(sweepTime);

            var rangeNumber = new ResultValueEx("RangeNumber");
            rangeNumber.LabelFunc = SoftpanelResources.Methods.Range;
            // The value shown is the 1-based display number, not the 0-based array index used
            // elsewhere.
            rangeNumber.GetFunction = () => UpdateResultUtils.GetDisplayNumber(Data);
            Values.Add(rangeNumber);

            AddValue(ViewData[SpurDataName.DisplayRangeNumber]);
            AddValue(ViewData[SpurDataName.DisplayResultRangeNumber]);
            // Watches the display, selected and executing range numbers. When any of them changes,
            // UpdateDisplaySyncRootTimeStamp is called.
            Values.Add(new DependencyValue(Data, "SelectedRangeNumberDependency",
                new[] {SpurDataName.DisplayRangeNumber, SpurDataName.SelectedRangeNumber,
                    SpurDataName.ExecutingRangeNumber})
                {
                    ChangedAction = UpdateDisplaySyncRootTimeStamp
                });

            // Runs last because the marker mode value it builds is added after the other values.
            InitializeContextMenus();
        }

        /// <summary>
        /// By default the reference level is limited to dBm-only units. CaldemexSpurTraceViewModel
        /// overrides this to add nothing.
        /// </summary>
        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        /// <summary>
        /// Turns the 1-based display number into a 0-based index for every per-range array. Display
        /// number 1 gives index 0.
        /// </summary>
        private static int GetCurrentRangeIndex(IDataDictionary dataDictionary)
        {
            return UpdateResultUtils.GetDisplayNumber(dataDictionary) - 1;
        }

        public ResultValueEx Vbw => (ResultValueEx) Values["Vbw"];
        public ResultValueEx RangeNumber => (ResultValueEx) Values["RangeNumber"];
        public LocalValueEx<string> IsFFT => (LocalValueEx<string>) Values["IsFFT"];
        public DependencyValue SelectedRangeNumberDependency => (DependencyValue) Values["SelectedRangeNumberDependency"];

        /// <summary>
        /// Adds "*" to the formatted VBW when the current range is swept and either detector is set
        /// to Average. Otherwise it returns the formatted value unchanged.
        /// </summary>
        private string GetVbwAnnotation(IFrequencyParameterArray rangeVbwArray)
        {
            if (IsSweptAcquisition() && IsAverageDetector())
            {
                return rangeVbwArray[GetCurrentRangeIndex(Data)].FormattedValue + "*";
            }

            return rangeVbwArray[GetCurrentRangeIndex(Data)].FormattedValue;
        }

        /// <summary>
        /// Reads the actual sweep type of the current range on each call, not a cached value.
        /// </summary>
        private bool IsSweptAcquisition()
        {
            var rangeSweepTypeArray = Data.SafeGet<IEnumParameterArray>(SpurDataName.SweepTypeActualArray);
            return ((AcquisitionTech) rangeSweepTypeArray[GetCurrentRangeIndex(Data)].Value)
                .Equals(AcquisitionTech.Swept);
        }

        /// <summary>
        /// Checks detector 1 first and returns true as soon as either detector's current-range
        /// selection is Average.
        /// </summary>
        private bool IsAverageDetector()
        {
            var rangeDetector1Array = Data.SafeGet<IEnumParameterArray>(SpurDataName.RangeDetector1Array);
            if ((Detector1Selection) rangeDetector1Array[GetCurrentRangeIndex(Data)].Value ==
                Detector1Selection.Average)
            {
                return true;
            }

            var rangeDetector2Array = Data.SafeGet<IEnumParameterArray>(SpurDataName.RangeDetector2Array);
            if ((Detector2Selection) rangeDetector2Array[GetCurrentRangeIndex(Data)].Value ==
                Detector2Selection.Average)
            {
                return true;
            }

            return false;
        }

        private void InitializeContextMenus()
        {
            var modeArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // Binds marker mode to the mode array and lets the modifier choose which element is
            // active.
            var markerModeValue = new EnumParamValue(modeArray, 0, typeof(MarkerType), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue =>
                    {
                        // The modifier moves the active element to the selected marker's mode,
                        // converting from 1-based to 0-based. Selected marker 2 makes element 1
                        // active.
                        paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                    },
                    selectedMarkerParameter)
            };

            AddValue(markerModeValue);

            // All items must be registered before CreateItems runs at the end, which builds the
            // menu from them.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Normal, null), markerModeValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Delta, null), markerModeValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Off, null), markerModeValue, MarkerType.Off);

            // Each peak search entry runs the named marker action when chosen.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch,
                () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight,
                () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft,
                () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak,
                () => ExecuteMarkerAction("MinSearchAction"));

            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Uses the raw numeric value rather than the formatted text that the XStop annotation
        /// shows.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return _xStopArray[GetCurrentRangeIndex(Data)].Value;
        }

        protected override double GetXAxisMin()
        {
            return _xStartArray[GetCurrentRangeIndex(Data)].Value;
        }

        /// <summary>
        /// Refreshes the three traces for the displayed range, then raises a Traces change
        /// notification.
        /// </summary>
        protected override void UpdateResults()
        {
            var currentRangeIndex = GetCurrentRangeIndex(Data);
            var rangeStates = Data.SafeGet<IBooleanParameterArray>(SpurDataName.RangeStateArray);

            // When the current range is switched off, all three traces are hidden and the method
            // stops without reading any data.
            if (!rangeStates[currentRangeIndex].Value)
            {
                Traces.ForEach(trace => trace.IsVisible = false);
                NotifyOfPropertyChange(() => Traces);
                return;
            }

            var rangeNumberOfPoints = Data.SafeGet<IIntParameterArray>(SpurDataName.RangePointsArray);
            var rangeNumberOfValidPoints =
                Data.SafeGet<IIntParameterArray>(SpurDataName.RangeNumberOfValidPointsArray);
            var points = rangeNumberOfPoints[currentRangeIndex].Value;
            var validPoints = rangeNumberOfValidPoints[currentRangeIndex].Value;
            // When the valid-point count exceeds the point count, the method returns early. The
            // traces keep their previous content and no notification is raised.
            if (points < validPoints)
            {
                return;
            }

            var result1DataArray = Data.SafeGet<SAListParameterArray<float>>(SpurDataName.ResultTrace1Array);
            // Trace 0 is updated only when the detector 1 data length equals the range's point
            // count. Unlike traces 1 and 2, it is passed the valid-point count. On a length
            // mismatch it keeps its earlier content and visibility.
            if (result1DataArray[currentRangeIndex].Value.Length == points)
            {
                Traces[0].LabelText = UpdateResultUtils.GetDetectorTrace1AnnotationLabel(Data);
                Traces[0].Update(result1DataArray[currentRangeIndex].Value, validPoints);
                Traces[0].IsVisible = true;
            }

            var rangeDetector2Array = Data.SafeGet<IEnumParameterArray>(SpurDataName.RangeDetector2Array);
            // Detector 2 counts as on for any selection except Off. When it is off, trace 1 is
            // hidden.
            var isDetector2On = !((DetectorSelection) rangeDetector2Array[currentRangeIndex].Value)
                .Equals(DetectorSelection.Off);
            if (isDetector2On)
            {
                var result2DataArray =
                    Data.SafeGet<SAListParameterArray<float>>(SpurDataName.ResultTrace2Array);
                // A length mismatch also hides trace 1 rather than showing stale data.
                if (result2DataArray[currentRangeIndex].Value.Length == points)
                {
                    Traces[1].LabelText = UpdateResultUtils.GetDetectorTrace2AnnotationLabel(Data);
                    Traces[1].Update(result2DataArray[currentRangeIndex].Value, points);
                    Traces[1].IsVisible = true;
                }
                else
                {
                    Traces[1].IsVisible = false;
                }
            }
            else
            {
                Traces[1].IsVisible = false;
            }

            var limitLineArray = Data.SafeGet<SAListParameterArray<float>>(SpurDataName.LimitLineArray);
            // The limit line is drawn only when its length matches the point count. Otherwise
            // trace 2 keeps its previous state.
            if (limitLineArray[currentRangeIndex].Value.Length == points)
            {
                Traces[2].Update(limitLineArray[currentRangeIndex].Value, points);
                Traces[2].IsVisible = true;
            }

            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// The sweep indicator appears only when the current range's sweep time is strictly greater
        /// than FastestSweepTimeNeedsSweepIndicator.
        /// </summary>
        protected override bool GetSweepIndicatorVisible()
        {
            var rangeSweepTimeArray = Data.SafeGet<ITimeParameterArray>(SpurDataName.RangeSweepTimeArray);
            return rangeSweepTimeArray[GetCurrentRangeIndex(Data)].Value > FastestSweepTimeNeedsSweepIndicator;
        }

        /// <summary>
        /// The xStart and xStop values passed in are ignored here.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
        }

        /// <summary>
        /// The preview axis uses the same current-range start and stop as the main axis.
        /// </summary>
        protected override double GetPreviewXAxisMin()
        {
            return GetXAxisMin();
        }

        protected override double GetPreviewXAxisMax()
        {
            return GetXAxisMax();
        }
    }
}
