/*
 * Builds the view model for the audio-frequency spectrum trace of an analog demodulation
 * measurement, with its axes, unit labels and marker menus driven by whether the signal is AM, FM,
 * PM or another type. The constructor reads the demodulation type once and fetches only the
 * parameters that type needs. Initialize then sets up the reference-level units, the frequency and
 * bandwidth values, the Y-unit selectors, a single display trace and, as its last step, the
 * context menus. The Y-axis limits are computed in dB from the reference level. UpdateTraces
 * converts the raw Y data for the current unit and pushes it into trace 0; for PM, changing the
 * unit also refreshes the reference-level units.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using Xsa.Presentation.Graph;
using MarkerMode = Agilent.SA.Types.MarkerMode;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(AfSpectrumTraceView))]
    public class AfSpectrumTraceViewModel : SpectrumTraceResultViewModel
    {
        // AF units converter
        private readonly NumericConverter percentConverter = new NumericConverter(new Units("%"), 3);
        /// <summary>
        /// These converters, together with the percent converter above, are assigned to
        /// ReferenceLevel.Converter: percent for AM, frequency for FM and PhaseNoise, and radian or
        /// degree for PM depending on the selected PM unit.
        /// </summary>
        private readonly NumericConverter freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        private readonly NumericConverter radianConverter = new NumericConverter(new Units("rad"), 3);
        private readonly NumericConverter degreeConverter = new NumericConverter(new Units("deg"), 3);

        #region Data
        /// <summary>
        /// Fixed at construction; it picks which unit parameter is fetched, which reference-level
        /// units apply and which Y-unit value is added.
        /// </summary>
        private readonly DemodType _demodType;

        /// <summary>
        /// Fetched only for AM, FM and PM and null otherwise; GetRefValueAnnotaion reads it only
        /// when IsAfSpectrumTraceInLogScale is true, and that returns false for every other
        /// demodulation type.
        /// </summary>
        private readonly IDoubleParameter _yRefValue;
        /// <summary>
        /// At most one of these three unit parameters is fetched, the one matching _demodType; the
        /// other two stay null.
        /// </summary>
        private readonly IEnumParameter _afSpectrumUnitAm;
        private readonly IEnumParameter _afSpectrumUnitFm;
        private readonly IEnumParameter _afSpectrumUnitPm;
        #endregion Data

        /// <summary>
        /// These are captured in the constructor and applied in Initialize, so they must be set
        /// before Initialize runs, including when a derived class calls it.
        /// </summary>
        private string _windowTitle;
        private string _resultName;
        private Func<string> _resultNameFunc;
        private int _resultNumber;

        public AfSpectrumTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext,
            string windowTitle, string resultName, Func<string> resultNameFunc, int resultNumber, int markerTrace)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // Defaults are set first, and each non-null argument replaces its default;
            // resultNumber has no default and is always taken from the argument.
            _windowTitle = SoftpanelResources.AFSpectrum;
            _resultName = "AF Spectrum";
            _resultNameFunc = SoftpanelResources.Methods.AFSpectrum;

            if (windowTitle != null)
                _windowTitle = windowTitle;
            if (resultName != null)
                _resultName = resultName;
            if (resultNameFunc != null)
                _resultNameFunc = resultNameFunc;
            _resultNumber = resultNumber;

            var demodMeasInfoProvider = Measurement.GetInterface<IDemodMeasInfoProvider>();
            _demodType = demodMeasInfoProvider.DemodType;

            // Marker Adapter
            MarkerAdapter = new ADemodMarkerAdapter(viewData);
            // Maps the marker trace number to index 0, the only display trace, and every other
            // number to -1; with markerTrace 2, n = 2 gives 0 and n = 1 gives -1.
            MarkerAdapter.TraceNumberConverter = n => (n == markerTrace ? 0 : -1);

            //Initilize parameters related with AF results.
            if (_demodType == DemodType.AM || _demodType == DemodType.FM || _demodType == DemodType.PM)
                _yRefValue = Data.SafeGet<IDoubleParameter>("ReferenceLevel3");

            if (_demodType == DemodType.AM)
                _afSpectrumUnitAm = Data.SafeGet<IEnumParameter>("AfSpectrumUnitAM");
            else if (_demodType == DemodType.FM)
                _afSpectrumUnitFm = Data.SafeGet<IEnumParameter>("AfSpectrumUnitFM");
            else if (_demodType == DemodType.PM)
                _afSpectrumUnitPm = Data.SafeGet<IEnumParameter>("AfSpectrumUnitPM");

            // For a derived type this constructor skips Initialize, so the protected Initialize
            // has to be called from the derived constructor instead.
            if (GetType() == typeof(AfSpectrumTraceViewModel))
                Initialize(info);

            // Create Local Enum value for Demod Type so we can see it in the Observer Pane
            var demodTypeValue = new LocalEnumValue<DemodType>("CDemodType");
            // The CDemodType property casts Values["CDemodType"], which resolves only after this
            // value has been added.
            demodTypeValue.Value = _demodType;
            AddValue(demodTypeValue); // This shows up in Observer pane
        }

        /// <summary>
        /// The base initialization runs first so that ReferenceLevel, WindowTitle and Name exist
        /// before they are configured here.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            //Window Title
            WindowTitle.LabelFunc = () => GetWindowTitle(_windowTitle);

            //Result name
            ResultName = _resultName;
            // A function rather than a fixed string is assigned, so the name is evaluated each
            // time it is read.
            Name.GetFunction = _resultNameFunc;
            ResultNumber = _resultNumber;

            //Right Y Scale
            switch (_demodType)
            {
                // Demodulation types not listed here leave the reference-level units as the base
                // class set them; PhaseNoise gets frequency units but no reference annotation
                // below.
                case DemodType.AM:
                    ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
                    ReferenceLevel.Converter = percentConverter;
                    break;
                case DemodType.FM:
                case DemodType.PhaseNoise:
                    ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    ReferenceLevel.Converter = freqConverter;
                    break;
                case DemodType.PM:
                    ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                    ReferenceLevel.Converter = radianConverter;
                    break;
            }
            // The annotation needs _yRefValue and a unit parameter, and those are fetched only for
            // these three types.
            if (_demodType == DemodType.AM || _demodType == DemodType.FM || _demodType == DemodType.PM)
            {
                AddRefValueAnnotationViewValue(ReferenceLevel, "RefValueAnnotation");
            }

            //AF Spectrum Left Edge
            var freqUnit = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            var startFreqValue = new NumericParamValue(Data, "AFStartFreq") {LabelFunc = SoftpanelResources.Methods.AFStartFreq, Units = freqUnit};
            AddValue(startFreqValue);
            //AF Spectrum Resolution Bandwidth
            var resBandwidthValue = new NumericParamValue(Data, "AFResBW") { LabelFunc = SoftpanelResources.Methods.AFResBW, Units = freqUnit };
            AddValue(resBandwidthValue);
            // The AFResBandwidth property reads Values["AFResBW"], so this call must stay after
            // the AddValue just above it.
            AddAnnotationViewValue(AFResBandwidth, "AFResBWAuto", "AFRbwAnnotation", null, new object[0]);
            //AF Spectrum Right Edge
            var stopFreqValue = new NumericParamValue(Data, "AFStopFreq") {LabelFunc = SoftpanelResources.Methods.AFStopFreq, Units = freqUnit};
            AddValue(stopFreqValue);

            //Y Axis Unit
            if (_demodType == DemodType.PM && _afSpectrumUnitPm != null)
            {
                // PM adds two values over the same parameter: this one carries the OnChange that
                // refreshes the Y-scale units and the trace, and the labelled YUnitPM value is
                // added further down; AM and FM have no such handler here.
                var yUnitPmData = new EnumParamValue<AfSpectrumUnitPM>(_afSpectrumUnitPm, "AfSpectrumUnitPM")
                {
                    OnChange = () => UpdateYAxisUnit()
                };
                AddValue(yUnitPmData);
            }
            if (_demodType == DemodType.AM && _afSpectrumUnitAm != null)
            {
                var yUnitAmData = new EnumParamValue<AfSpectrumUnitAM>(_afSpectrumUnitAm, "YUnitAM") { LabelFunc = SoftpanelResources.Methods.YAxisUnit};
                AddValue(yUnitAmData);
            }
            if (_demodType == DemodType.FM && _afSpectrumUnitFm != null)
            {
                var yUnitFmData = new EnumParamValue<AfSpectrumUnitFM>(_afSpectrumUnitFm, "YUnitFM") { LabelFunc = SoftpanelResources.Methods.YAxisUnit};
                AddValue(yUnitFmData);
            }
            if (_demodType == DemodType.PM && _afSpectrumUnitPm != null)
            {
                var yUnitPmData = new EnumParamValue<AfSpectrumUnitPM>(_afSpectrumUnitPm, "YUnitPM") { LabelFunc = SoftpanelResources.Methods.YAxisUnit};
                AddValue(yUnitPmData);
            }

            // Create the display trace
            Traces.Add(new DisplayTrace(0));

            // After creating all the values we register the values with the context menus
            InitializeContextMenus();
        }

        #region Properties
        // These properties are explicitly defined here so WPF can bind to them.  Using the Values collection from the base class does not work
        public LocalEnumValue<DemodType> CDemodType
        {
            get { return (LocalEnumValue<DemodType>)Values["CDemodType"]; }
        }

        public NumericParamValue AFStartFreq
        {
            get { return (NumericParamValue) Values["AFStartFreq"]; }
        }

        public NumericParamValue AFResBandwidth
        {
            get { return (NumericParamValue) Values["AFResBW"]; }
        }

        public NumericParamValue AFStopFreq
        {
            get { return (NumericParamValue) Values["AFStopFreq"]; }
        }

        /// <summary>
        /// Only the Y-unit property matching the demodulation type has a key in Values, because the
        /// other two values are never added.
        /// </summary>
        public EnumParamValue<AfSpectrumUnitAM> YUnitAM
        {
            get { return (EnumParamValue<AfSpectrumUnitAM>) Values["YUnitAM"]; }
        }

        public EnumParamValue<AfSpectrumUnitFM> YUnitFM
        {
            get { return (EnumParamValue<AfSpectrumUnitFM>) Values["YUnitFM"]; }
        }

        public EnumParamValue<AfSpectrumUnitPM> YUnitPM
        {
            get { return (EnumParamValue<AfSpectrumUnitPM>) Values["YUnitPM"]; }
        }
        #endregion

        #region Ref Values
        /// <summary>
        /// The computed string is linked to the reference parameter and the current unit parameter,
        /// and its Modifier shows it only while the trace uses a log-scale unit.
        /// </summary>
        void AddRefValueAnnotationViewValue(NumericParamValue paramValue, string annotationKey)
        {
            var associatedParams = CreateRefValueAssociatedParametersArray(paramValue);
            var refValueAnnotation = new ComputedValue<string>(Data, annotationKey, true, associatedParams)   //This annotation should be only visible in the AF spectrum log scale display
            {
                GetFunction = () => GetRefValueAnnotaion(paramValue),
                Modifier = new ValueModifier<ComputedValue<string>>(p => p.IsVisible = IsAfSpectrumTraceInLogScale(), associatedParams)
            };
            AddValue(annotationKey, refValueAnnotation);
        }

        // Create ParamValue Array to be associated with RefValueAnnotation in the charting control
        private Object[] CreateRefValueAssociatedParametersArray(NumericParamValue paramValue)
        {
            // The reference parameter is always first; the unit parameter for the demodulation
            // type is appended, so a change to either one recomputes and re-checks the annotation.
            var associatedParams = new List<object>() { paramValue.Parameter };
            if (_demodType == DemodType.AM)
            {
                associatedParams.Add(_afSpectrumUnitAm);
            }
            if (_demodType == DemodType.FM)
            {
                associatedParams.Add(_afSpectrumUnitFm);
            }
            if (_demodType == DemodType.PM)
            {
                associatedParams.Add(_afSpectrumUnitPm);
            }
            return associatedParams.ToArray();
        }

        string GetRefValueAnnotaion(NumericParamValue paramValue)
        {
            string annotation = String.Empty;
            
            if (IsAfSpectrumTraceInLogScale())
            {
                // The reference is converted to dB with 20·log10; for a reference of 10 in dBHz
                // the annotation reads "(20.00 dBHz)", formatted with the current culture.
                double Yref = 20 * Math.Log10(_yRefValue.Value);
                annotation = "(" + Yref.ToString("F2") + " " + GetAfSpectrumTraceUnit() + ")";
            }

            return annotation;
        }

        /// <summary>
        /// The log-scale units are dBam or dBc for AM, dBHz for FM, and dBrad or dBdeg for PM.
        /// </summary>
        bool IsAfSpectrumTraceInLogScale()
        {
            switch (_demodType)
            {
                case DemodType.AM:
                    return _afSpectrumUnitAm.Value.Equals(AfSpectrumUnitAM.dBam) ||_afSpectrumUnitAm.Value.Equals(AfSpectrumUnitAM.dBc);

                case DemodType.FM:
                    return _afSpectrumUnitFm.Value.Equals(AfSpectrumUnitFM.dBHz);

                case DemodType.PM:
                    return _afSpectrumUnitPm.Value.Equals(AfSpectrumUnitPM.dBrad) || _afSpectrumUnitPm.Value.Equals(AfSpectrumUnitPM.dBdeg);

                default:
                    return false;
            }
        }
        #endregion Ref Values

        #region Plotting
        // Get the unit associated with AF spectrum trace based on demodType and spectrum Unit.
        // This unit is used to make the Ref Value Annotation string.
        string GetAfSpectrumTraceUnit()
        {
            // Returns the label used in the annotation; AM dBc is shown as "dBc/Hz", unmatched AM
            // values fall back to "%", unmatched PM values to "rad", and other demodulation types
            // give an empty string.
            switch (_demodType)
            {
                case DemodType.AM:
                    switch ((AfSpectrumUnitAM)_afSpectrumUnitAm.Value)
                    {
                        case AfSpectrumUnitAM.dBam:  return "dBam";
                        case AfSpectrumUnitAM.dBc:   return "dBc/Hz";
                        case AfSpectrumUnitAM.Linear:
                        default:                     return "%";
                    }

                case DemodType.FM:
                    return _afSpectrumUnitFm.Value.Equals(AfSpectrumUnitFM.dBHz) ? "dBHz" : "Hz";

                case DemodType.PM:
                    switch ((AfSpectrumUnitPM)_afSpectrumUnitPm.Value)
                    {
                        case AfSpectrumUnitPM.dBrad:  return "dBrad";
                        case AfSpectrumUnitPM.dBdeg:  return "dBdeg";
                        case AfSpectrumUnitPM.deg:    return "deg";
                        case AfSpectrumUnitPM.rad:
                        default:                      return "rad";
                    }
            }
            return "";
        }
        #endregion Plotting

        /// <summary>
        /// Refreshes the reference-level units when the view is shown, so a PM unit chosen earlier
        /// is applied before the first draw.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            UpdateYScaleAnnotations();
        }

        #region Y Axis

        private void UpdateYAxisUnit()
        {
            UpdateYScaleAnnotations();
            UpdateTraces();
        }

        /// <summary>
        /// Only PM changes units here, switching between degree and radian units; AM and FM keep
        /// the units set in Initialize, but the change notification is always raised.
        /// </summary>
        private void UpdateYScaleAnnotations()
        {
            if (_demodType == DemodType.PM && _afSpectrumUnitPm != null)
            {
                var pmUnit = (AfSpectrumUnitPM)_afSpectrumUnitPm.Value;
                if (pmUnit == AfSpectrumUnitPM.dBdeg || pmUnit == AfSpectrumUnitPM.deg)
                {
                    ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
                    ReferenceLevel.Converter = degreeConverter;
                }
                else if (pmUnit == AfSpectrumUnitPM.dBrad || pmUnit == AfSpectrumUnitPM.rad)
                {
                    ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                    ReferenceLevel.Converter = radianConverter;
                }
            }
            ReferenceLevel.NotifyChange();
        }

        /// <summary>
        /// The X range is read from the parameter on each call rather than cached.
        /// </summary>
        protected override double GetXAxisMin()
        {
            var startFreqData = Data.SafeGet<IFrequencyParameter>("AFStartFreq");
            return startFreqData.Value;
        }

        protected override double GetXAxisMax()
        {
            var stopFreqData = Data.SafeGet<IFrequencyParameter>("AFStopFreq");
            return stopFreqData.Value;
        }

        /// <summary>
        /// The reference level is the axis top in dB plus an offset set by the reference position.
        /// With a reference of 1 (0 dB), 10 per division and 10 divisions, the top is 50 for
        /// center, 100 for bottom and 0 for top; any other position throws.
        /// </summary>
        protected override double GetYAxisMax(
            IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;

            double maxYValue = 20 * Math.Log10(refLevel);
            maxYValue = Math.Round(maxYValue, 2);

            var yRefPosition = GetYRefPosition(yRefPositionData);
            double scale = 0;
            switch (yRefPosition)
            {
                case YRefPosition.CenterValue:
                    scale = scalePerDiv * (numYDivision / 2.0);
                    break;

                case YRefPosition.BottomValue:
                    scale = scalePerDiv * numYDivision;
                    break;

                case YRefPosition.TopValue:
                    break;

                default:
                    throw new ArgumentOutOfRangeException("yRefPosition");
            }

            return maxYValue + scale;
        }

        /// <summary>
        /// This mirrors GetYAxisMax, so the span is always scalePerDiv × numYDivision; in the same
        /// example the bottom is -100 for top, -50 for center and 0 for bottom.
        /// </summary>
        protected override double GetYAxisMin(
            IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;

            // The variable holds the reference level in dB, rounded to two decimals as in
            // GetYAxisMax so the two limits match.
            double maxYValue = 20 * Math.Log10(refLevel);
            maxYValue = Math.Round(maxYValue, 2);

            var yRefPosition = GetYRefPosition(yRefPositionData);
            double scale = 0;
            switch (yRefPosition)
            {
                case YRefPosition.TopValue:
                    scale = scalePerDiv * numYDivision;
                    break;

                case YRefPosition.CenterValue:
                    scale = scalePerDiv * (numYDivision / 2.0);
                    break;

                case YRefPosition.BottomValue:
                    break;

                default:
                    throw new ArgumentOutOfRangeException("yRefPosition");
            }

            return maxYValue - scale;
        }

        #endregion

        #region Contextual Menus
        private void InitializeContextMenus()
        {
            var markerModeData = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerData = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // The marker-mode array is indexed by the selected marker; the Modifier reruns
            // whenever the selected-marker parameter changes, turning marker 1 into index 0 and
            // marker 2 into index 1.
            var markerModeValue = new EnumParamValue(markerModeData, 0, typeof(MarkerMode))
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerData.Value - 1, selectedMarkerData)
            };

            AddValue(markerModeValue);

            // The registration calls only record items; CreateItems at the end turns them into
            // menu entries.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerMode.NORMal.GetGuiName(), markerModeValue, MarkerMode.NORMal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerMode.DELTa.GetGuiName(), markerModeValue, MarkerMode.DELTa);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerMode.FIXed.GetGuiName(), markerModeValue, MarkerMode.FIXed);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerMode.OFF.GetGuiName(), markerModeValue, MarkerMode.OFF);

            // Peak line uses dynamic text
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("m_maxPeakSearch"));
            // Each peak item hands a marker action name to ExecuteMarkerAction when it is chosen.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => ExecuteMarkerAction("m_nextPeakSearch"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("m_minPeakSearch"));

            // Create this as the LAST STEP
            ContextMenuViewModel.CreateItems();
        }
        #endregion

        /// <summary>
        /// New results only redraw the trace; the axes and annotations update through their own
        /// parameter links.
        /// </summary>
        protected override void UpdateResults()
        {
            UpdateTraces();
        }

        private void UpdateTraces()
        {
            // The raw Y list is fetched and then passed by reference, so the converter can replace
            // it with data in the selected unit.
            var afSpectrumY = Data.SafeGet<SAListParameter<float>>("AFSpectrumY");

            ADemodResultUtils.GetAfSpectrumTraceToDisplay(_demodType, Data, ref afSpectrumY); //Apply unit conversion to the trace data before handing it off to selector
            // With null or empty data the trace keeps its previous points and visibility, but the
            // property notification below is still raised.
            if (afSpectrumY.Value != null && afSpectrumY.Value.Length > 0)
            {
                Traces[0].IsVisible = true;
                Traces[0].Update(afSpectrumY.Value, afSpectrumY.Value.Length);
            }

            NotifyOfPropertyChange(() => Traces); // Must do this to update UI in OPU
        }

        /// <summary>
        /// A zoom or pan on the graph writes its range back into the start and stop frequency
        /// values, which are keyed by the same names that GetXAxisMin and GetXAxisMax read from
        /// Data.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            AFStartFreq.Value = xStart;
            AFStopFreq.Value = xStop;
        }
    }
}
