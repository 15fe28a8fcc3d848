/*
 * Marker adapter variant whose x axis is time instead of the base adapter's x value. It rebinds
 * the x keys to the time parameter, gives x input time units, formats x from the handler's marker
 * time, and formats y as a scaled frequency. Each unit helper is paired with a scale helper, and
 * the two in a pair must take the same branch for a given value, so their thresholds match.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using System;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    public class WlanEvmPfeMarkerAdapter : WlanEvmMarkerAdapter
    {
        public WlanEvmPfeMarkerAdapter(IViewDataEx viewData, WlanEVMMarkerDataHandler markerDataHandler) : base(viewData, markerDataHandler)
        {
            // Replaces the Keys set by the base constructor; only X, XSetter and GraphX differ,
            // and they point at the time parameter.
            Keys = new KeyNames
            {
                SelectedMarker = "SelectedMarker",
                Mode = "MarkerTypeEnum",
                ReferenceTo = "ReferenceTo",
                XPoint = "MarkerXPosition",
                X = NameStrings.MarkerXPFETime,
                Y = "MarkerYValue",
                Z = String.Empty,
                XSetter = NameStrings.MarkerXPFETime,
                GraphX = NameStrings.MarkerXPFETime,
                GraphY = "MarkerYValue",
                TableY = String.Empty,
                State = "MarkerState",
                TraceNumber = "MarkerTraceEnum",
                ContinuousPeak = String.Empty,
                Function = String.Empty,
                BandLeft = String.Empty,
                BandRight = String.Empty,
                FunctionWidth = String.Empty,
                DrawCrossLine = String.Empty,
                ZeroDelta = "ZeroDeltaAction",
                SettingsDiagram = "SettingsDiagram"
            };

            // Trace number 7 maps to index 0, and every other number maps to -1.
            TraceNumberConverter = n => n == 7 ? 0 : -1;

        }

        public override string GetYString(int index)
        {
            if (!GetState(index))
            {
                return "";
            }

            // Example: 2.4e9 becomes 2.4 with the GHz unit and prints with five decimals as
            // 2.40000; negative values are scaled by their magnitude.
            double val = GetMarkerYValue(index);
            string unit = ConvertFreqUnit(val);
            val = ConvertFreqValue(val);
            return val.ToString("F5")+ " " + unit;
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue,
            IDataDictionary model)
        {
            // The base setup runs first, so the time units and converter set next override
            // whatever it assigned.
            base.SetInputMarkerXProperties(paramValue, model);
            
            paramValue.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            paramValue.Converter = new NumericConverter(paramValue.Units);
        }


        protected override string GetXLabel(IDataDictionary model)
        {
            // The selected marker number is 1-based, while the mode lookup takes a 0-based index.
            int index = GetSelectedNumber() - 1;
            return GetMode(index) == MarkerMode.Delta ?
                Agilent.SA.Application.ResourceCatalog.SoftpanelResources.MarkerDeltaXValue :
                Agilent.SA.Application.ResourceCatalog.SoftpanelResources.MarkerXValue;
        }

        protected override string GetXFormattedValue(int index)
        {
            if (!GetState(index))
            {
                return "";
            }

            // The number uses default double formatting rather than a fixed count of decimals, and
            // the unit text brings its own leading space.
            double val = _markerDataHandler.GetMarkerTime(index);
            string unit = ConvertTimeUnit(val);
            val = ConvertTimeValue(val);
            return val + unit;
        }

        private string ConvertFreqUnit(double val)
        {
            string unit = "";

            // The thresholds use >=, so exactly 1e6 already reads as MHz.
            double absValue = Math.Abs(val);
            if (absValue >= 1e9)
            {
                unit = " GHz";
            }
            else if (absValue >= 1e6)
            {
                unit = " MHz";
            }
            else if (absValue >= 1e3)
            {
                unit = " kHz";
            }
            else
            {
                unit = " Hz";
            }

            return unit;
        }
        private double ConvertFreqValue(double val)
        {
            double scaledValue = 0.0;
            // The branches must match ConvertFreqUnit, or the number and the unit would disagree.
            double absValue = Math.Abs(val);
            if (absValue >= 1e9)
            {
                scaledValue = val / 1e9;
            }
            else if (absValue >= 1e6)
            {
                scaledValue = val / 1e6;
            }
            else if (absValue >= 1e3)
            {
                scaledValue = val / 1e3;
            }
            else
            {
                scaledValue = val;
            }
            return scaledValue;
        }

        private string ConvertTimeUnit(double val)
        {
            string unit = "";

            double absValue = Math.Abs(val);
            // Zero is forced to seconds, because otherwise it would fall through to ns. The
            // comparisons are strict, so exactly 1 s shows as 1000 ms, exactly 1 ms shows as μs,
            // and 0.5 shows as 500 ms.
            if (absValue == 0.0 || absValue > 1)
            {
                unit = " s";
            }
            else if (absValue > 1e-3)
            {
                unit = " ms";
            }
            else if (absValue > 1e-6)
            {
                unit = " μs";
            }
            else
            {
                unit = " ns";
            }

            return unit;
        }
        private double ConvertTimeValue(double val)
        {
            double scaledValue = 0.0;
            double absValue = Math.Abs(val);
            // Mirrors ConvertTimeUnit; dividing by the chosen unit's size in seconds gives the
            // number that is shown.
            if (absValue == 0.0 || absValue > 1)
            {
                scaledValue = val;
            }
            else if (absValue > 1e-3)
            {
                scaledValue = val / 1e-3;
            }
            else if (absValue > 1e-6)
            {
                scaledValue = val / 1e-6;
            }
            else
            {
                scaledValue = val / 1e-9;
            }
            return scaledValue;
        }
    }
}
