using System;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using IbemMeasurement = Agilent.SA.Measurements.IbemMeasurement;

using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothIbem
{
    /// <summary>
    /// The ViewModel of in band emissions spectrum measurement. 
    /// </summary>
    public class IbemSpectrumViewModel : InBandEmissionsSpectrumViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IbemSpectrumViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The view locator associated with this measurement.</param>
        /// <param name="serviceContext">The service context.</param>
        public IbemSpectrumViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, ConfigValuesInfo(), parent, locator, serviceContext)
        {
            // The result name matches the "RfSpectrum" locator and the marker trace enum name.
            this.ResultName = "RfSpectrum";
            
            if (this.GetType() == typeof(IbemSpectrumViewModel))
            {
                this.Initialize(this.ValuesInfo);
            }
        }

        /// <summary>
        /// Initialize MarkerAdapter.
        /// </summary>
        protected override void InitializeMarkerAdapter()
        {
            // The adapter may be null, and then marker setup is skipped.
            if (this.MarkerAdapter == null)
            {
                return;
            }

            // The spectrum is graph trace 1, which becomes marker trace 0. Every other trace maps
            // to -1.
            this.MarkerAdapter.TraceNumberConverter = n => (n == 1) ? 0 : -1;
            this.MarkerAdapter.Keys.Function = IbemMeasurement.IbemNames.MarkerFunctionType;
            this.MarkerAdapter.Keys.BandLeft = IbemMeasurement.IbemNames.MarkerBandLeft;
            this.MarkerAdapter.Keys.BandRight = IbemMeasurement.IbemNames.MarkerBandRight;
            this.MarkerAdapter.Keys.FunctionWidth = IbemMeasurement.IbemNames.MarkerBandSpan;
            // Band marker parameters use the measurement's own key names, not the adapter
            // defaults.
            this.MarkerAdapter.WingTypeConverter = this.ConvertWingType;
        }

        /// <summary>
        /// Creates the value information of configuration.
        /// </summary>
        /// <returns>Value information.</returns>
        private static ValuesInfo ConfigValuesInfo()
        {
            var valuesInfo = new ValuesInfo();

            // Specified for XScalePanel
            valuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            valuesInfo.KeyMap.Add("ViewSpan", "Span");
            valuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");

            // Specified for YScalePanel
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            valuesInfo.KeyMap.Add("Detector", "Detector");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");
            // Specified for Display menu
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
            // Specified for Limits Menu
            valuesInfo.KeyMap.Add("LimitTest", "LimitTestState");
            // The LimitBandPowers and BandPowers keys here are the same ones the metrics table
            // reads.
            valuesInfo.KeyMap.Add("SpectrumTrace", "SpectrumTrace");
            //for   Band Power
            valuesInfo.KeyMap.Add("BandPowerLimit", "LimitBandPowers");
            //---for   frequency drift ----
            valuesInfo.KeyMap.Add("DeltaFreq", "Delta Freq");
            valuesInfo.KeyMap.Add("StartFrequency", "StartFrequency");
            valuesInfo.KeyMap.Add("BandPower", "BandPowers");

            valuesInfo.KeyMap.Add("FftPoints", "FftPoints");
            return valuesInfo;
        }
    }
}
