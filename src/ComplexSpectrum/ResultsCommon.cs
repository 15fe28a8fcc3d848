/*
 * Builds the marker adapter shared by the spectrum and IQ waveform results. It picks a plain
 * MarkerAdapter or a MarkerAdapterIQ, binds every marker key to its measurement parameter name,
 * and installs three converters that turn raw integer parameter values into graph-side values. The
 * trace converter maps measurement trace numbers to graph trace indexes, and anything outside the
 * mapping becomes −1. The mode converter maps 0, 1 and 2 to Normal, Delta and Fixed, and the wing
 * converter maps 0, 1 and 2 to Noise, Power and Density. In both of those, 3 or any other value
 * falls to Off.
 */
using System;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.ComplexSpectrum;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    public class ResultsCommon
    {
        internal static MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData, bool isSpectrum)
        {
            var ma = isSpectrum ? new MarkerAdapter(viewData, true) : new MarkerAdapterIQ(viewData);
            // The lambda captures isSpectrum, so the adapter's mapping is fixed when it is
            // created. Spectrum keeps traces 0 and 1 as they are, while IQ shifts 2, 3 and 4 down
            // to 0, 1 and 2; for example, IQ trace 3 becomes graph trace 1.
            ma.TraceNumberConverter = n => 
            {
                if (isSpectrum)
                {
                    switch (n)
                    {
                        case 0: return 0;
                        case 1: return 1;

                        default: return -1;
                    }
                }
                else
                {
                    switch (n)
                    {
                        case 2: return 0;
                        case 3: return 1;
                        case 4: return 2;

                        default: return -1;
                    }

                }
            };

            ma.Keys.SelectedMarker = "SPEC_SelectedMarker";
            ma.Keys.Mode = "SPEC_MarkerMode";
            ma.Keys.ReferenceTo = "SPEC_RelativeTo";
            ma.Keys.XPoint = "SPEC_MarkerXPosition";
            ma.Keys.X = "SPEC_MarkerXValueDisplay";
            ma.Keys.Y = "SPEC_MarkerYValue";
            ma.Keys.XSetter = "SPEC_MarkerXValue";
            ma.Keys.GraphX = "SPEC_MarkerXValueAbs";
            ma.Keys.GraphY = "SPEC_MarkerYDisplayValue";
            ma.Keys.State = "SPEC_MarkerState";
            ma.Keys.TraceNumber = "SPEC_MarkerTrace";

            ma.Keys.ContinuousPeak = "ContinuousPeak";

            ma.Keys.Function = "SPEC_MarkerFunctionType";
            ma.Keys.BandLeft = "SPEC_MarkerFunctionBandLeft";
            ma.Keys.BandRight = "SPEC_MarkerFunctionBandRight";
            ma.Keys.FunctionWidth = "SPEC_MarkerFunctionBandWidth";

            ma.Keys.DrawCrossLine = string.Empty;

            // Mode 3 and any unknown value share the Off branch, so an out-of-range mode hides the
            // marker rather than throwing.
            Func<int, MarkerMode> modeOfInterest = mode =>
                                                   {
                                                       switch (mode)
                                                       {
                                                           case 0:
                                                               return MarkerMode.Normal;
                                                           case 1:
                                                               return MarkerMode.Delta;
                                                           case 2:
                                                               return MarkerMode.Fixed;
                                                           case 3:
                                                           default:
                                                               return MarkerMode.Off;
                                                       }
                                                   };
            ma.ModeConverter = modeOfInterest;

            // The numbering differs from the mode converter: 0 is Noise and 2 is Density. Values
            // from 3 upward map to Off.
            Func<int, MarkerWingType> funcOfInterest = func =>
                                                       {
                                                           switch (func)
                                                           {
                                                               case 2:
                                                                   return MarkerWingType.Density;
                                                               case 1:
                                                                   return MarkerWingType.Power;
                                                               case 0:
                                                                   return MarkerWingType.Noise;
                                                               case 3:
                                                               default:
                                                                   return MarkerWingType.Off;
                                                           }
                                                       };
            ma.WingTypeConverter = funcOfInterest;

            return ma;
        }
    }
}
