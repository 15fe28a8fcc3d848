/*
 * The top-level in-band emissions view model. It creates the spectrum, envelope and metrics result
 * view models under child locators, builds its own IbemViewData in Initialize, and adds an
 * amplitude panel backed by the Ibem Y-scale panel. It also sets up the marker factories. Band
 * functions are limited to off, fixed, max power and min power, and marker traces to the RF
 * envelope and RF spectrum. SetMarkerXLabel makes each marker's X value switch its label,
 * converter and units between time and frequency, following that marker's trace and mode.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

namespace Xsa.Presentation.BluetoothIbem
{
    /// <summary>
    /// The ViewModel of in band emissions measurement.
    /// </summary>
    public class IbemViewModel : InBandEmissionsViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IbemViewModel"/> class.
        /// </summary>
        /// <param name="measurement">The in band emissions measurement.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The view locator associated with this measurement.</param>
        /// <param name="serviceContext">The service context.</param>
        public IbemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can finish construction
            // before initializing.
            if (GetType() == typeof(IbemViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Gets the result view model of spectrum.
        /// </summary>
        /// <returns>Spectrum view model.</returns>
        protected override InBandEmissionsSpectrumViewModel GetSpectrumResult()
        {
            // The child locator name matches the ResultName that the spectrum view model sets,
            // RfSpectrum.
            return new IbemSpectrumViewModel(this.ViewData, this, this.ViewLocator.CreateChild("RfSpectrum"), this.ServiceContext);
        }

        /// <summary>
        /// Gets the result view model of envelop.
        /// </summary>
        /// <returns>Envelop view model.</returns>
        protected override InBandEmissionsEnvelopeViewModel GetEnvelopeResult()
        {
            // The child locator name matches the envelope view model's ResultName, RfEnvelope.
            return new IbemEnvelopeViewModel(this.ViewData, this, this.ViewLocator.CreateChild("RfEnvelope"), this.ServiceContext);
        }

        /// <summary>
        ///Gets the result view model of metrics.
        /// </summary>
        /// <returns>Metrics view model.</returns>
        protected override ResultViewModelEx GetMetricResult()
        {
            return new IbemMetricsViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Metrics"), this.ServiceContext);
        }

        /// <summary>
        /// Creat XScale panel value information.
        /// </summary>
        /// <returns>X Scale panel value information.</returns>
        protected override ValuesInfo CreatXScalePanelValueInfo()
        {
            // Reuses the X-scale keys from the envelope's ConfigValuesInfo and adds the auto-scale
            // flag.
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("XScaleRef", "XReferenceValue");
            valuesInfo.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            valuesInfo.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");
            valuesInfo.KeyMap.Add("XScaleAuto", "XAutoScale_RfEnv");

            return valuesInfo;
        }

        /// <summary>
        /// Initializes IbemViewModel.
        /// </summary>
        protected void Initialize()
        {
            // Get view data for passing it to super class.
            this.ViewData = new IbemViewData(this.Measurement, new ValuesInfo(), this.ServiceContext).GetInitialized();

            // Runs after ViewData is replaced, so base initialization works on the new
            // IbemViewData rather than the data passed to the constructor.
            base.Initialize();
        }

        /// <summary>
        /// Adds the amplitude's hardkey panel in SCPI setup completed or in sweep.
        /// </summary>
        protected override void AddAmplitudeHardkeyPanel()
        {  
            // The Y-scale panel is stored in the amplitude MiscItems before the hardkey panel is
            // built from the same Amplitude view data on the next line.
            this.ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", new IbemYScalePanelViewModel((this.ViewData.Amplitude as AmplitudeViewData).YScale, this));

            this.AddChild(new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude, this, this.ViewLocator.CreateChild("Amplitude"), this.ServiceContext), true, false);
        }

        /// <summary>
        /// Create Marker Function Factory
        /// </summary>
        /// <returns>Marker Function Factory</returns>
        protected override MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory()
        {
            var factory = new MarkerBandFunctionsPanelFactory(this.Measurement.DataDictionary);           
            // Registers the marker X value key without any extra options.
            factory.RegisterMarkerXKey("MarkerXValue", null, null, null);
            // Only these four band functions are offered for the marker function key.
            var supportArray = new List<object>()
            {
                BluetoothEnums.MarkerFunctionType.MarkerBandOff,
                BluetoothEnums.MarkerFunctionType.MarkerBandFixed,
                BluetoothEnums.MarkerFunctionType.MarkerBandMaxPower,
                BluetoothEnums.MarkerFunctionType.MarkerBandMinPower
            };
            factory.RegisterBandFunctionKey(IbemMeasurement.IbemNames.MarkerFunctionType, supportArray, null);
            factory.RegisterBandSpanKey(IbemMeasurement.IbemNames.MarkerBandSpan, null, null, null);
            factory.RegisterBandLeftKey(IbemMeasurement.IbemNames.MarkerBandLeft, null, null, null);
            factory.RegisterBandRightKey(IbemMeasurement.IbemNames.MarkerBandRight, null, null, null);

            return factory;
        }

        /// <summary>
        /// Create Marker Properties Factory
        /// </summary>
        /// <returns>Marker Properties Factory</returns>
        protected override MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var factory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);
            factory.RegisterMarkerXKey("MarkerXValue", null, Units.NoUnits, null);
            factory.RegisterReferenceMarkerKey("ReferenceTo");
            // Markers can be placed on only two traces: the RF envelope and the RF spectrum.
            var supportArray = new List<object>()
            {
                IbemMeasurement.MarkerTrace.RfEnvelope,
                IbemMeasurement.MarkerTrace.RfSpectrum
            };
            factory.RegisterMarkerTraceKey("MarkerTraceEnum", supportArray, false, false);
            return factory;
        }

        /// <summary>
        /// Set MarkerX label
        /// </summary>
        private void SetupMarkerXLabelAndConverter(MarkerDepInfos.MarkerType markerMode, IbemMeasurement.MarkerTrace markerTrace, ParamValue p)
        {
            // A marker that is off makes its X value read-only.
            p.IsReadOnly = markerMode == MarkerDepInfos.MarkerType.Off;
            // A trace value outside the two handled cases leaves the label, converter and units
            // unchanged.
            switch (markerTrace)
            {
                case IbemMeasurement.MarkerTrace.RfEnvelope:
                    // Envelope markers use time. A delta marker gets the delta time label, and
                    // every other mode gets the plain time label.
                    p.LabelFunc = (markerMode == MarkerDepInfos.MarkerType.Delta) ? SoftpanelResources.Methods.MarkerDeltaTime : SoftpanelResources.Methods.MarkerTime;
                    p.Converter = new TimeConverter();
                    (p as NumericParamValue).Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                    break;
                case IbemMeasurement.MarkerTrace.RfSpectrum:
                    // Spectrum markers use frequency, with a delta frequency label in delta mode.
                    p.LabelFunc = (markerMode == MarkerDepInfos.MarkerType.Delta) ? SoftpanelResources.Methods.MarkerDeltaFrequency : SoftpanelResources.Methods.MarkerFrequency;
                    p.Converter = new FrequencyConverter();
                    (p  as NumericParamValue).Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    break;
            }
        }

        /// <summary>
        /// Set MarkerX label
        /// </summary>
        protected override void SetMarkerXLabel(MarkersHardkeyPanelViewModel markerVM)
        {
            // Marker numbers are 1-based and run up to TotalMarkerNumber inclusive.
            for (int i = 1; i <= markerVM.TotalMarkerNumber; i++)
            {
                var valueList = markerVM.GetMarkerViewValuesList(i, "MarkerX");
                var markerTrace = markerVM.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                var markerMode = markerVM.GetMarkerViewValue(i, "MarkerModeEnum");
                foreach (var v in valueList)
                {
                    var p = (NumericParamValue)v;
                    // The modifier re-runs whenever the marker's mode or trace parameter changes.
                    // The lambda reads their current values each time, so the label and units
                    // follow the latest settings.
                    p.Modifier = new ValueModifier<ParamValue>(
                        p1 =>
                        {
                            this.SetupMarkerXLabelAndConverter((MarkerDepInfos.MarkerType)markerMode.Value, (IbemMeasurement.MarkerTrace)markerTrace.Value, p1);
                        },
                        markerMode,
                        markerTrace);
                }
            }
        }
    }
}
