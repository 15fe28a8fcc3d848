/*
 * Backs the "RfSpectrum" view. It passes the base a statically built ValuesInfo that maps
 * frequency, amplitude, limit-test and spectrum setup keys. It points the marker adapter's
 * band-function keys at the IBSpuriousNames parameters and uses the inherited ConvertWingType as
 * its wing-type converter. Only spectrum trace 1 maps to a marker trace.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.IbspMeasurement;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothIbsp
{
    public class IbspSpectrumViewModel : InBandEmissionsSpectrumViewModel
    {
        public IbspSpectrumViewModel(IViewDataEx viewData
                                  , IViewModel parent
                                  , Locator locator
                                  , ServiceContext serviceContext)
            : base(viewData
                 , ConfigValuesInfo()
                 , parent
                 , locator
                 , serviceContext)
        {
            this.ResultName = "RfSpectrum";

            if (GetType() == typeof(IbspSpectrumViewModel))
            {
                this.Initialize(this.ValuesInfo);
            }
        }

        protected override void InitializeMarkerAdapter()
        {
            // Skips marker setup entirely when no marker adapter exists.
            if (this.MarkerAdapter == null) return;

            // Trace 1 maps to marker trace 0, and every other trace maps to -1. For example, n = 0
            // gives -1.
            this.MarkerAdapter.TraceNumberConverter = n => { return (n == 1) ? 0 : -1; };

            // Redirects function type, band edges and band span to IBSpuriousNames parameters, so
            // band markers read and write those keys instead of the adapter's defaults.
            this.MarkerAdapter.Keys.Function = IBSpuriousNames.MarkerFunctionType;
            this.MarkerAdapter.Keys.BandLeft = IBSpuriousNames.MarkerBandLeft;
            this.MarkerAdapter.Keys.BandRight = IBSpuriousNames.MarkerBandRight;
            this.MarkerAdapter.Keys.FunctionWidth = IBSpuriousNames.MarkerBandSpan;
            this.MarkerAdapter.WingTypeConverter = this.ConvertWingType;
        }
        
        /// <summary>
        /// Static because the base constructor receives its result before the instance exists.
        /// </summary>
        private static ValuesInfo ConfigValuesInfo()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            valuesInfo.KeyMap.Add("ViewSpan", "Span");
            valuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            valuesInfo.KeyMap.Add("Detector", "Detector");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            // Advanced Limit Test Setup
            valuesInfo.KeyMap.Add("LimitTest", "LimitTestState");

            // View Setup / Spectrum
            valuesInfo.KeyMap.Add("SpectrumTrace", "SpectrumTrace");
            // The band power limit and band power view keys map onto the same parameters the
            // metrics table reads, "LimitBandPowers" and "BandPowers".
            valuesInfo.KeyMap.Add("BandPowerLimit", "LimitBandPowers");
            valuesInfo.KeyMap.Add("DeltaFreq", "Delta Freq");
            valuesInfo.KeyMap.Add("StartFrequency", "StartFrequency");
            valuesInfo.KeyMap.Add("BandPower", "BandPowers");
            valuesInfo.KeyMap.Add("FftPoints", "FftPoints");
            
            return valuesInfo;
        }
    }
}
