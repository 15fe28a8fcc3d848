/*
 * Configures the Bluetooth ACP spectrum view on top of InBandEmissionsSpectrumViewModel.
 * ConfigValuesInfo builds a key map for trace, scale, limit and band-power values and hands it to
 * the base constructor. Initialize(ValuesInfo) then runs only when the runtime type is exactly
 * this class. InitializeMarkerAdapter points the marker adapter at the ACP measurement's marker
 * parameter names and limits markers to a single trace.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothAcp
{
        /// <summary>
        /// Describes the view model that contains InBand Emissions (Pfer) spectrum results.
        /// </summary>
        public class BluetoothAcpSpectrumViewModel : InBandEmissionsSpectrumViewModel
        {
                /// <summary>
                /// Class Constructor
                /// </summary>
                /// <param name="viewData">Specifies view data which is shared by primary and remote views.</param>
                /// <param name="parent">Specifies the parent ViewModel.</param>
                /// <param name="locator">Specifies the service locator context.</param>
                /// <param name="serviceContext">Specifies the service context used to add services for this VM and its children.</param>
                public BluetoothAcpSpectrumViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
                        ServiceContext serviceContext)
                        : base(viewData, ConfigValuesInfo(), parent, locator, serviceContext)
                {
                        // A derived type fails this check and skips the call.
                        if (GetType() == typeof(BluetoothAcpSpectrumViewModel))
                        {
                                Initialize(ValuesInfo);
                        }
                }

                /// <summary>
                /// Initialize the MarkerAdapter in future View Model.
                /// </summary>
                protected override void InitializeMarkerAdapter()
                {
                        // Leaves the adapter unconfigured when none exists, so the assignments
                        // below cannot hit a null reference.
                        if (MarkerAdapter == null)
                        {
                                return;
                        }

                        // Trace 1 maps to index 0 and every other trace number maps to -1; for
                        // example, trace 2 gives -1.
                        MarkerAdapter.TraceNumberConverter = n => n == 1 ? 0 : -1;
                        // The function, band edges and band width keys all come from
                        // AcpMeasurement.AcpNames, so marker functions read and write the ACP
                        // measurement's own parameters.
                        MarkerAdapter.Keys.Function = AcpMeasurement.AcpNames.MarkerFunctionType;
                        MarkerAdapter.Keys.BandLeft = AcpMeasurement.AcpNames.MarkerBandLeft;
                        MarkerAdapter.Keys.BandRight = AcpMeasurement.AcpNames.MarkerBandRight;
                        MarkerAdapter.Keys.FunctionWidth = AcpMeasurement.AcpNames.MarkerBandSpan;
                        MarkerAdapter.WingTypeConverter = ConvertWingType;
                }

                /// <summary>
                /// Static because it is evaluated in the constructor initializer, before the
                /// instance exists.
                /// </summary>
                private static ValuesInfo ConfigValuesInfo()
                {
                        ValuesInfo info = new ValuesInfo();
                        // Several entries pair a name with a different one, such as ReferenceLevel
                        // with YRefValue or BandPower with BandPowers, and the rest pair a name
                        // with itself.
                        info.KeyMap.Add("ViewCenterFreq", "Center Frequency");
                        info.KeyMap.Add("ViewSpan", "Span");
                        info.KeyMap.Add("Rbw", "Resolution Band Width");
                        info.KeyMap.Add("ReferenceLevel", "YRefValue");
                        info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
                        info.KeyMap.Add("YRefPosition", "YRefPosition");
                        info.KeyMap.Add("Detector", "Detector");
                        info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
                        info.KeyMap.Add("InputZ", "Impedance");
                        info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
                        info.KeyMap.Add("LimitTest", "LimitTestState");
                        info.KeyMap.Add("SpectrumTrace", "SpectrumTrace");
                        // BandPowerLimit and BandPower use the same data names ("LimitBandPowers",
                        // "BandPowers") that the metrics table maps, so both views read the same
                        // band-power results.
                        info.KeyMap.Add("BandPowerLimit", "LimitBandPowers");
                        info.KeyMap.Add("DeltaFreq", "Delta Freq");
                        info.KeyMap.Add("StartFrequency", "StartFrequency");
                        info.KeyMap.Add("BandPower", "BandPowers");
		        info.KeyMap.Add("FftPoints", "FftPoints"); 

               

                        return info;
                }

               
        }
}
