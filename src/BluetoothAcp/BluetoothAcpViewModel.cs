/*
 * View model for the Bluetooth ACP measurement. It builds BluetoothAcpViewData, then supplies the
 * spectrum, envelope and metrics result view models, each under its own locator child. It hooks a
 * custom y-scale panel into the amplitude hardkey panel. It also configures the marker factories:
 * band functions, the spectrum and envelope marker traces, and a per-marker modifier. That
 * modifier labels and converts marker X as a frequency on the spectrum trace and as a time on the
 * envelope trace.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using System.Collections.Generic;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Measurements.MonitorSpectrum;


namespace Xsa.Presentation.BluetoothAcp
{
    public class BluetoothAcpViewModel : InBandEmissionsViewModel
    {
        public BluetoothAcpViewModel(IMeasurementEx measurement, IViewModel parent,
                                 Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The constructor initializes only when the runtime type is exactly this class. For a
            // derived type, Initialize is left to that type.
            if (GetType() == typeof(BluetoothAcpViewModel))
            {
                Initialize();
            }
        }

        protected override InBandEmissionsSpectrumViewModel GetSpectrumResult()
        {
            // The locator child names ("RfSpectrum", "RfEnvelope", "Metrics") give each result
            // view its own location under this view model.
            return new BluetoothAcpSpectrumViewModel(ViewData, this,
                                                 ViewLocator.CreateChild("RfSpectrum"),
                                                 ServiceContext);
        }

        protected override InBandEmissionsEnvelopeViewModel GetEnvelopeResult()
        {
            return new BluetoothAcpEnvelopeViewModel(ViewData, this,
                                                 ViewLocator.CreateChild("RfEnvelope"),
                                                 ServiceContext);
        }

        protected override ResultViewModelEx GetMetricResult()
        {
            return new BluetoothAcpMetricsViewModel(ViewData, this,
                                                ViewLocator.CreateChild("Metrics"),
                                                ServiceContext);
        }

        /// <summary>
        /// These keys match the x-scale entries in BluetoothAcpViewData.CreateSweepInfo and bind to
        /// the RF envelope parameters.
        /// </summary>
        protected override ValuesInfo CreatXScalePanelValueInfo()
        {
            var valueInfo = new ValuesInfo();

            valueInfo.KeyMap.Add("XScaleRef", "XReferenceValue");
            valueInfo.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            valueInfo.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");
            valueInfo.KeyMap.Add("XScaleAuto", "XAutoScale_RfEnv");

            return valueInfo;
        }

        protected void Initialize()
        {
            // ViewData is assigned before base.Initialize runs, so anything the base does with
            // ViewData sees the Bluetooth ACP data.
            ViewData = new BluetoothAcpViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();
            base.Initialize();
        }

        protected override void AddAmplitudeHardkeyPanel()
        {
            // The y-scale panel is registered in the amplitude MiscItems before the hardkey panel
            // is constructed. The cast holds because AddAmplitudeViewData assigns an
            // AmplitudeViewData.
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", new BtAcpYScalePanelViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale, this));
            this.AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this,
                ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        protected override MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory()
        {
            // Marker band functions are limited to four: channel power, ACPR, band density and
            // total band density.
            var markerfunctionFactory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);
            markerfunctionFactory.RegisterMarkerXKey("MarkerXValue");
            List<object> bandFunctions = new List<object>();
            bandFunctions.Add(MarkerFunctionType.ChannelPower);
            bandFunctions.Add(MarkerFunctionType.ACPR);
            bandFunctions.Add(MarkerFunctionType.BandDensity);
            bandFunctions.Add(MarkerFunctionType.BandDensityTotal);
            markerfunctionFactory.RegisterBandFunctionKey(AcpNames.MarkerFunctionType, bandFunctions, null);
            markerfunctionFactory.RegisterBandSpanKey(AcpNames.MarkerBandSpan);
            markerfunctionFactory.RegisterBandLeftKey(AcpNames.MarkerBandLeft);
            markerfunctionFactory.RegisterBandRightKey(AcpNames.MarkerBandRight);
            return markerfunctionFactory;
        }

        protected override MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            // Marker X is registered with no units. SetupMarkerXLabelAndConverter assigns
            // frequency or time units per trace.
            markerPropertiesFactory.RegisterMarkerXKey("MarkerXValue", null, Units.NoUnits, null);
            markerPropertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");
            
            var markertracelist = new List<object>();
            markertracelist.Add(MarkerTrace.TraceEnvelope);
            markertracelist.Add(MarkerTrace.TraceSpectrum);
            // Markers can sit on either the envelope or the spectrum trace.
            markerPropertiesFactory.RegisterMarkerTraceKey("MarkerTraceEnum", markertracelist, false, false);
            
            return markerPropertiesFactory;
        }

        protected override void SetMarkerXLabel(MarkersHardkeyPanelViewModel markerVM)
        {
            // Marker numbers run from 1 up to and including TotalMarkerNumber.
            for (int i = 1; i <= markerVM.TotalMarkerNumber; i++)
            {
                List<IViewValue> markerXs = markerVM.GetMarkerViewValuesList(i, "MarkerX");
                IViewValue markerTrace = markerVM.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                IViewValue markerMode = markerVM.GetMarkerViewValue(i, "MarkerModeEnum");

                // The modifier depends on the marker's mode and trace values. It passes their
                // current values into SetupMarkerXLabelAndConverter.
                foreach (NumericParamValue markerX in markerXs)
                {
                    ((ParamValue)markerX).Modifier = new ValueModifier<ParamValue>(p=>SetupMarkerXLabelAndConverter((MarkerType)markerMode.Value, (MarkerTrace)markerTrace.Value, p), markerMode, markerTrace);    
                }

            }
        }

        private void SetupMarkerXLabelAndConverter(MarkerType markerMode, MarkerTrace markerTrace, ParamValue p)
        {
            // In ExtBandPower mode the X value cannot be edited.
            p.IsReadOnly = markerMode == MarkerType.ExtBandPower;

            // A trace other than these two leaves the label, converter and units as they were.
            switch (markerTrace)
            {
                case MarkerTrace.TraceSpectrum:
                    // For example, a Delta marker on the spectrum trace gets the delta-frequency
                    // label, a FrequencyConverter and frequency units. Any other mode gets the
                    // plain frequency label.
                    p.LabelFunc = markerMode == MarkerType.Delta
                                      ? SoftpanelResources.Methods.MarkerDeltaFrequency
                                      : SoftpanelResources.Methods.MarkerFrequency;
                    p.Converter = new FrequencyConverter();
                    (p as NumericParamValue).Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    break;

                case MarkerTrace.TraceEnvelope:
                    // On the envelope trace the same choice is made between the delta-time and
                    // time labels, with time conversion and units.
                    p.LabelFunc = markerMode == MarkerType.Delta
                                      ? SoftpanelResources.Methods.MarkerDeltaTime
                                      : SoftpanelResources.Methods.MarkerTime;
                    p.Converter = new TimeConverter();
                    (p as NumericParamValue).Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                    break;
            }
        }
    }
}
