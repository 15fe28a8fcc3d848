/*
 * Adapts the digital-demodulation marker parameters, all read from the view's parameter
 * dictionary, to the generic MarkerAdapter used by the graph and readouts. The constructor maps
 * the generic key names onto this measurement's parameter names and installs converters for mode,
 * band function and trace number. The overrides then choose one of three paths, for polar (I/Q)
 * results, eye-diagram results or ordinary traces: they compute plotted positions, add the
 * reference marker's value back for delta markers, and format readouts with trace-dependent
 * precision and units. Marker indexes are zero-based, while the selected-marker number, the window
 * number and the reference-marker number are one-based and get 1 subtracted before any array
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Xsa.Presentation.Graph;
using Agilent.SA.Application;
using Agilent.SA.Utils;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Model.Common;
using Keysight.SA.Data;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Marker adapter for a digital-demodulation result window; the constructor flags decide which
    /// graph-position and readout path each override takes.
    /// </summary>
    public class DDemodMarkerAdapter : MarkerAdapter
    {
        /// <summary>
        /// Optional name given at construction; null unless the caller passes one.
        /// </summary>
        public string ResultName { get; set; }
        public bool IsPolarResult { get; set; }
        public bool IsEyeDiagramResult { get; set; }

        /// <summary>
        /// Sets the flags before anything else, because the converters and overrides read them; a
        /// polar result also sets IsMarkerZ so the second (Q) readout is in play.
        /// </summary>
        public DDemodMarkerAdapter(IViewDataEx viewData, bool isPolarResult, bool isEyeDiagramResult = false, string resultName = null)
            : base(viewData, false)
        {
            ResultName = resultName;
            IsPolarResult = isPolarResult;
            if (IsPolarResult) IsMarkerZ = true;
            IsEyeDiagramResult = isEyeDiagramResult;
            // X and XSetter both name MarkerXValue, the value a delta marker stores relative to
            // its reference, while GraphX names MarkerAbsX, the reference's absolute position used
            // by SetX. Y and GraphY share MarkerYValue, and keys given string.Empty have no
            // matching parameter here.
            Keys = new KeyNames()
            {
                SelectedMarker = "SelectedMarker",
                Mode = "MarkerTypeEnum",
                ReferenceTo = "ReferenceTo",
                XPoint = "MarkerXPosition",
                X = "MarkerXValue",
                Y = "MarkerYValue",
                Z = "MarkerYImagValue",
                XSetter = "MarkerXValue",
                GraphX = "MarkerAbsX",
                GraphY = "MarkerYValue",
                TableY = string.Empty,
                State = "MarkerState",
                TraceNumber = "MarkerTraceEnum",
                ContinuousPeak = string.Empty,
                Function = "MarkerFunctionType",
                BandLeft = "MarkerBandLeft",
                BandRight = "MarkerBandRight",
                FunctionWidth = "MarkerBandSpan",
                DrawCrossLine = string.Empty,
                ZeroDelta = "ZeroDeltaAction",
                SettingsDiagram = "SettingsDiagram",
                ZIndex = string.Empty
            };

            // Maps the stored 1..4 mode enum to MarkerMode; polar and eye-diagram windows get the
            // polar variants, so mode 2 becomes PolarDelta there and Delta elsewhere.
            // IsPolarResult is read at each call, but the eye-diagram choice uses the captured
            // constructor argument, so setting the IsEyeDiagramResult property later does not
            // change this mapping.
            ModeConverter = mode =>
            {
                if (IsPolarResult || isEyeDiagramResult)
                {
                    switch (mode)
                    {
                        case 1: return MarkerMode.Polar;
                        case 2: return MarkerMode.PolarDelta;
                        case 3: return MarkerMode.Fixed;
                        case 4: return MarkerMode.Off;
                        // An unknown mode value goes through AssertUtil.DebugAssert and then falls
                        // back to Off, so an unexpected enum shows as a hidden marker rather than
                        // an exception.
                        default:
                            AssertUtil.DebugAssert(typeof(DDemodMarkerAdapter).ToString(), false, "Unknown MarkerMode type", "Unknown MarkerMode type: " + mode);
                            return MarkerMode.Off;
                    }
                }
                else
                {
                    switch (mode)
                    {
                        case 1: return MarkerMode.Normal;
                        case 2:
                            return MarkerMode.Delta;
                        case 3: return MarkerMode.Fixed;
                        case 4: return MarkerMode.Off;
                        default:
                            AssertUtil.DebugAssert(typeof(DDemodMarkerAdapter).ToString(), false, "Unknown MarkerMode type", "Unknown MarkerMode type: " + mode);
                            return MarkerMode.Off;
                    }
                }
            };

            // Maps the band-function enum 0..3 to wing types, in descending order from Density at
            // 3 to Off at 0; unknown values are reported the same way and fall back to Off.
            WingTypeConverter = func =>
            {
                switch (func)
                {
                    case 3: return MarkerWingType.Density;
                    case 2: return MarkerWingType.Power;
                    case 1: return MarkerWingType.Noise;
                    case 0: return MarkerWingType.Off;
                    default:
                        AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown BandFunctionMode type", "Unknown BandFunctionMode type: " + func);
                        return MarkerWingType.Off;
                }
            };

            // The stored trace enum is one-based relative to what the base adapter expects, so a
            // MarkerTrace value of 1 becomes trace number 0.
            TraceNumberConverter = n => n - 1;
        }

        /// <summary>
        /// Derives the trace number from the window the marker sits in, not from the marker's own
        /// trace parameter. The window's result selection and format are mapped to a MarkerTrace
        /// and then passed through TraceNumberConverter when one is set.
        /// </summary>
        public override int GetTraceNumber(int index)
        {
            int n = Dictionary.SafeGet<IIntParameterArray>("MarkerWindow")[index].Value;
            // MarkerWindow holds a one-based window number, so n - 1 indexes the per-window result
            // arrays; n = 2 reads entry 1.
            TraceDataType td = (TraceDataType)Dictionary.SafeGet<IEnumParameterArray>("WindowResultSelection")[n - 1].Value;
            TraceFormatType tf = (TraceFormatType)Dictionary.SafeGet<IEnumParameterArray>("WindowResultFormat")[n - 1].Value;
            MarkerTrace tn = DDemodResultUtils.GetMarkerTrace(td, tf);
            if (null == TraceNumberConverter)
                return (int)tn;
            else
                return TraceNumberConverter((int)tn);
        }

        /// <summary>
        /// Polar: the horizontal position is the real part stored under GraphY (MarkerYValue). No
        /// marker-state check is made on this path, unlike GetGraphY.
        /// </summary>
        public override double GetGraphX(int index)
        {
            if (IsPolarResult)
            {
                double X = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphY)[index].Value;
                // A fixed marker with a stored value is drawn where it was left; NaN means nothing
                // was stored, so the handler position is used instead.
                if (GetMode(index) == MarkerMode.Fixed && !double.IsNaN(X)) return X;
                else if (GetMode(index) == MarkerMode.PolarDelta)
                {
                    // PolarDelta stores an offset from the reference marker, so the reference's
                    // value is added back; with reference -0.3 and offset 0.5 the marker plots at
                    // 0.2.
                    int refIndex = GetReferenceTo(index) - 1;
                    double refValue = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphY)[refIndex].Value;
                    X += refValue;
                    return X;
                }
                // Normal polar markers get their position from the measurement's marker handler;
                // true asks for the horizontal coordinate.
                IDDemodMarkerHandler markerHandler = Measurement.GetInterface<IDDemodMarkerHandler>();

                return markerHandler.GetMarkerPosition(index, true);
            }
            else if (IsEyeDiagramResult)
            {
                // Eye-diagram X positions come only from the handler, never from the dictionary.
                IDDemodMarkerHandler markerHandler = Measurement.GetInterface<IDDemodMarkerHandler>();

                return markerHandler.GetMarkerXPositionInEyeDiagram(index);
            }
            else
                return base.GetGraphX(index);
        }

        /// <summary>
        /// Each of the three paths returns NaN for a marker that is off, so it is not plotted.
        /// </summary>
        public override double GetGraphY(int index)
        {
            if (IsPolarResult)
            {
                if (!GetState(index)) return double.NaN;

                // Polar vertical position is the imaginary part stored under Z (MarkerYImagValue),
                // with the same fixed, delta and handler rules as GetGraphX.
                double Y = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Z)[index].Value;
                if (GetMode(index).Equals(MarkerMode.Fixed) && !double.IsNaN(Y)) return Y;
                else if (GetMode(index) == MarkerMode.PolarDelta)
                {
                    int refIndex = GetReferenceTo(index) - 1;
                    double refValue = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Z)[refIndex].Value;
                    Y += refValue;
                    return Y;
                }
                IDDemodMarkerHandler markerHandler = Measurement.GetInterface<IDDemodMarkerHandler>();

                // false asks the handler for the vertical coordinate.
                return markerHandler.GetMarkerPosition(index, false);
            }
            else if (IsEyeDiagramResult)
            {
                if (!GetState(index)) return double.NaN;
                // Eye diagram: the stored Y is plotted directly, except PolarDelta, which adds the
                // reference marker's Y; there is no fixed-marker or handler branch here.
                double Y = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphY)[index].Value;
                if (GetMode(index) == MarkerMode.PolarDelta)
                {
                    int refIndex = GetReferenceTo(index) - 1;
                    double refValue = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphY)[refIndex].Value;
                    Y += refValue;
                }
                return Y;
            }
            else
            {
                if (!GetState(index)) return double.NaN;
                // Ordinary traces: a Delta marker stores Y relative to its reference, so with
                // reference -20 and stored 5 the marker plots at -15.
                double Y = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphY)[index].Value;
                if (GetMode(index) == MarkerMode.Delta)
                {
                    int refIndex = GetReferenceTo(index) - 1;
                    double refValue = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphY)[refIndex].Value;
                    Y += refValue;
                }
                return Y;
            }
        }

        /// <summary>
        /// Writes a new X for the marker. A fixed marker with an active band function ignores the
        /// write, and a delta marker converts the absolute X it is given into an offset from its
        /// reference before storing it.
        /// </summary>
        public override void SetX(int index, double val)
        {
            if ((GetMode(index) == MarkerMode.Fixed) && (GetWing(index) != MarkerWingType.Off))
                return;

            if (MarkerInfo.IsDelta(GetMode(index)))
            {
                // GetReferenceTo is one-based, hence refIndex - 1; dragging a delta marker to 12
                // when its reference sits at absolute X 10 stores 2.
                int refIndex = GetReferenceTo(index);
                double refValue = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphX)[refIndex - 1].Value;
                val = val - refValue;
            }

            Dictionary.SafeGet<IDoubleParameterArray>(Keys.XSetter)[index].Value = val;
        }

        /// <summary>
        /// Returns an empty string for an off marker, and "---" (plus the unit outside bit-stream
        /// traces) when the value is NaN.
        /// </summary>
        public override string GetYString(int index)
        {
            if (!GetState(index)) return "";
            IDoubleParameter param = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];
            IEnumParameter trace = Dictionary.SafeGet<IEnumParameterArray>(Keys.TraceNumber)[index];
            // Bit-stream markers show the symbol as binary padded to the bits-per-symbol count;
            // value 5 with 4 bits gives "0101". PadLeft does not shorten, so wider values keep all
            // their digits.
            if ((MarkerTrace)trace.Value == MarkerTrace.BitStream)
            {
                int nBits = DDemodMeasUtils.GetBitsPerSymbol(Dictionary);
                if (double.IsNaN(param.Value))
                    return "---";
                else
                    return System.Convert.ToString((int)param.Value, 2).PadLeft(nBits, '0');
            }
            else
            {
                if (double.IsNaN(param.Value))
                    return "--- " + GetMarkerYUnitString(index);
                // Other traces format the value with the trace's precision and append the unit
                // from GetMarkerYUnitString.
                string format = GetMarkerYFormatString(index);
                StringBuilder sb = new StringBuilder();
                sb.Append(DDemodDisplayUtils.AdjustValue(param.Value, format));
                sb.Append(GetMarkerYUnitString(index));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Picks the numeric format for the Y readout from the marker's trace enum: three decimals
        /// for I/Q, eye-diagram, FSK/CPM time traces, RMS phase error and sync correlation, and two
        /// decimals for every other trace, including unlisted ones.
        /// </summary>
        private string GetMarkerYFormatString(int index)
        {
            IEnumParameter trace = Dictionary.SafeGet<IEnumParameterArray>(Keys.TraceNumber)[index];
            switch ((MarkerTrace)trace.Value)
            {
                case MarkerTrace.Iq:
                case MarkerTrace.EyeDiagramIx:
                case MarkerTrace.EyeDiagramIy:
                case MarkerTrace.EyeDiagramQx:
                case MarkerTrace.RmsEvmFsk:
                case MarkerTrace.RmsEvmCpm:
                case MarkerTrace.PeakEvmFsk:
                case MarkerTrace.PeakEvmCpm:
                case MarkerTrace.PowerVsTimeFsk:
                case MarkerTrace.PowerVsTimeCpm:
                case MarkerTrace.FreqErrAllSymbolsFsk:
                case MarkerTrace.FreqErrAllSymbolsCpm:
                    return "F3";
                case MarkerTrace.Spectrum:
                case MarkerTrace.PowerVsTime:
                case MarkerTrace.FreqErrorFsk:
                case MarkerTrace.FreqErrorCpm:
                case MarkerTrace.EvmVsCarrier:
                case MarkerTrace.RmsMagErrTable:
                case MarkerTrace.SpectrumFsk:
                case MarkerTrace.SpectrumCpm:
                    return "F2";
                case MarkerTrace.Evm:
                case MarkerTrace.MagError:
                case MarkerTrace.PhaseError:
                case MarkerTrace.PowerStatisticsCcdf:
                    return "F2";
                case MarkerTrace.RmsPhaseErrTable:
                case MarkerTrace.SyncCorrelation:
                    return "F3";
                default:
                    return "F2";
            }
        }

        /// <summary>
        /// Chooses the Y unit from the trace, the marker mode and IqNormalizeState. Only
        /// MarkerMode.Delta takes the relative branch, so a PolarDelta marker gets the same units
        /// as a normal one.
        /// </summary>
        private string GetMarkerYUnitString(int index)
        {
            IEnumParameter trace = Dictionary.SafeGet<IEnumParameterArray>(Keys.TraceNumber)[index];
            // IqNormalizeState switches normalized traces to unitless or percent; when it is off,
            // FSK and CPM-FM formats read in Hz and the rest in V.
            IBooleanParameter param = Dictionary.SafeGet<IBooleanParameter>("IqNormalizeState");
            if (GetMode(index) == MarkerMode.Delta)
            {
                // Delta readouts are differences, so logarithmic traces show dB; a Spectrum marker
                // reads "dB" here but "dBm" as a normal marker.
                switch ((MarkerTrace)trace.Value)
                {
                    case MarkerTrace.Iq:
                    case MarkerTrace.EyeDiagramIx:
                    case MarkerTrace.EyeDiagramIy:
                    case MarkerTrace.EyeDiagramQx:
                    case MarkerTrace.RmsEvmFsk:
                    case MarkerTrace.RmsEvmCpm:
                    case MarkerTrace.PeakEvmFsk:
                    case MarkerTrace.PeakEvmCpm:
                    case MarkerTrace.PowerVsTimeFsk:
                    case MarkerTrace.PowerVsTimeCpm:
                    case MarkerTrace.FreqErrAllSymbolsFsk:
                    case MarkerTrace.FreqErrAllSymbolsCpm:
                        return param.Value ? string.Empty : (DDemodMeasUtils.IsFskFormat(Dictionary) || DDemodMeasUtils.IsCpmFmFormat(Dictionary) ? "Hz" : "V");
                    case MarkerTrace.Spectrum:
                    case MarkerTrace.PowerVsTime:
                    case MarkerTrace.FreqErrorFsk:
                    case MarkerTrace.FreqErrorCpm:
                    case MarkerTrace.EvmVsCarrier:
                    case MarkerTrace.RmsMagErrTable:
                    case MarkerTrace.PowerStatisticsCcdf:
                    case MarkerTrace.SpectrumFsk:
                    case MarkerTrace.SpectrumCpm:
                        return "dB";
                    case MarkerTrace.Evm: return param.Value ? "%" : (DDemodMeasUtils.IsFskFormat(Dictionary) || DDemodMeasUtils.IsCpmFmFormat(Dictionary) ? "Hz" : "V");
                    case MarkerTrace.MagError: return param.Value ? "%" : "V";
                    case MarkerTrace.PhaseError:
                    case MarkerTrace.RmsPhaseErrTable: return "°";
                    case MarkerTrace.SyncCorrelation: return "s";
                    default: return string.Empty;
                }
            }
            else
            {
                switch ((MarkerTrace)trace.Value)
                {
                    case MarkerTrace.Iq:
                    case MarkerTrace.EyeDiagramIx:
                    case MarkerTrace.EyeDiagramIy:
                    case MarkerTrace.EyeDiagramQx:
                    case MarkerTrace.RmsEvmFsk:
                    case MarkerTrace.RmsEvmCpm:
                    case MarkerTrace.PeakEvmFsk:
                    case MarkerTrace.PeakEvmCpm:
                    case MarkerTrace.PowerVsTimeFsk:
                    case MarkerTrace.PowerVsTimeCpm:
                    case MarkerTrace.FreqErrAllSymbolsFsk:
                    case MarkerTrace.FreqErrAllSymbolsCpm:
                        return param.Value ? string.Empty : (DDemodMeasUtils.IsFskFormat(Dictionary) || DDemodMeasUtils.IsCpmFmFormat(Dictionary) ? "Hz" : "V");
                    case MarkerTrace.Spectrum:
                    case MarkerTrace.PowerVsTime:
                    case MarkerTrace.SpectrumFsk:
                    case MarkerTrace.SpectrumCpm:
                        return "dBm";
                    case MarkerTrace.FreqErrorFsk:
                    case MarkerTrace.FreqErrorCpm:
                        // Frequency-error traces read dB when normalized, otherwise dBHz for
                        // FSK/CPM-FM and dBm for other formats.
                        return param.Value ? "dB" : (DDemodMeasUtils.IsFskFormat(Dictionary) || DDemodMeasUtils.IsCpmFmFormat(Dictionary) ? "dBHz" : "dBm");
                    case MarkerTrace.EvmVsCarrier:
                        // EVM-versus-carrier uses dB% when normalized, with the same dBHz/dBm
                        // choice otherwise.
                        return param.Value ? "dB%" : (DDemodMeasUtils.IsFskFormat(Dictionary) || DDemodMeasUtils.IsCpmFmFormat(Dictionary) ? "dBHz" : "dBm");
                    case MarkerTrace.RmsMagErrTable:
                    case MarkerTrace.PowerStatisticsCcdf:
                        return "dB";
                    case MarkerTrace.Evm: return param.Value ? "%" : (DDemodMeasUtils.IsFskFormat(Dictionary) || DDemodMeasUtils.IsCpmFmFormat(Dictionary) ? "Hz" : "V");
                    case MarkerTrace.MagError: return param.Value ? "%" : "V";
                    case MarkerTrace.PhaseError:
                    case MarkerTrace.RmsPhaseErrTable: return "°";
                    case MarkerTrace.SyncCorrelation: return "s";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Blanks the table Y text for an off marker before deferring to the base formatting.
        /// </summary>
        public override string GetTableYString(int index)
        {
            if (!GetState(index)) return "";
            return base.GetTableYString(index);
        }

        /// <summary>
        /// Formats the marker's X value by trace group, and traceIndex picks which unit
        /// GetTraceXUnit appends. The first two groups use DisplayString with no separating space;
        /// the last two use fixed decimals followed by a space, so an I/Q X of 12.345 shows as
        /// "12.35 " plus the unit.
        /// </summary>
        protected override string GetXFormattedValue(int index)
        {
            IDoubleParameter x = Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index];
            IEnumParameter trace = Dictionary.SafeGet<IEnumParameterArray>(Keys.TraceNumber)[index];

            int traceIndex = -1;
            switch ((MarkerTrace)trace.Value)
            {
                case MarkerTrace.PowerVsTime:
                case MarkerTrace.FreqErrorFsk:
                case MarkerTrace.FreqErrorCpm:
                case MarkerTrace.EvmVsCarrier:
                case MarkerTrace.RmsMagErrTable:
                case MarkerTrace.RmsPhaseErrTable:
                case MarkerTrace.SyncCorrelation:
                    traceIndex = 1;
                    return DDemodDisplayUtils.DisplayString(x.Value, 4) + DDemodDisplayUtils.GetTraceXUnit(traceIndex);
                case MarkerTrace.Spectrum:
                case MarkerTrace.SpectrumFsk:
                case MarkerTrace.SpectrumCpm:
                    traceIndex = 3;
                    return DDemodDisplayUtils.DisplayString(x.Value, 3) + DDemodDisplayUtils.GetTraceXUnit(traceIndex);
                case MarkerTrace.Iq:
                case MarkerTrace.EyeDiagramIy:
                case MarkerTrace.Evm:
                case MarkerTrace.PhaseError:
                case MarkerTrace.RmsEvmFsk:
                case MarkerTrace.RmsEvmCpm:
                case MarkerTrace.PeakEvmFsk:
                case MarkerTrace.PeakEvmCpm:
                case MarkerTrace.PowerVsTimeFsk:
                case MarkerTrace.PowerVsTimeCpm:
                case MarkerTrace.FreqErrAllSymbolsFsk:
                case MarkerTrace.FreqErrAllSymbolsCpm:
                case MarkerTrace.PowerStatisticsCcdf:
                // default sits in this group, so any trace not listed gets two decimals and unit
                // index 2.
                default:
                    traceIndex = 2;
                    return x.Value.ToString("f2") + " " + DDemodDisplayUtils.GetTraceXUnit(traceIndex);
                // These labels are checked on their own even though they follow default, so these
                // eye-diagram traces print whole numbers.
                case MarkerTrace.EyeDiagramIx:
                case MarkerTrace.EyeDiagramQx:
                    traceIndex = 2;
                    return x.Value.ToString("f0") + " " + DDemodDisplayUtils.GetTraceXUnit(traceIndex);
            }
        }

        /// <summary>
        /// Wires the X readout for the selected marker: the label and value are computed on demand
        /// from the current selection, and visibility is recalculated through MarkerXChangedAction.
        /// The modifier is built with the selected-marker, mode and trace parameters and
        /// DisplayEnable.
        /// </summary>
        public override void SetMarkerXProperties(ResultValueEx paramValue)
        {
            IEnumParameterArray modeArray = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode);
            IIntParameter selectedArray = Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker);
            IParameterArray traceArray = Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber);
            paramValue.LabelFunc = () =>
            {
                // GetSelectedNumber is one-based, so marker 3 is labeled "Mkr3 ", or "ΔMkr3 " when
                // its mode counts as delta.
                int selected = GetSelectedNumber();
                string label = "Mkr" + selected + " ";
                if (MarkerInfo.IsDelta(GetMode(selected - 1)))
                    return "Δ" + label;
                else
                    return label;
            };
            paramValue.GetFunction = () =>
            {
                return GetXFormattedValue(GetSelectedNumber() - 1);
            };
            paramValue.Modifier = new ValueModifier<ResultValueEx>(
                pv =>
                {
                    MarkerXChangedAction(pv);
                },
                selectedArray,
                modeArray,
                traceArray,
                DisplayEnable);
        }

        /// <summary>
        /// With the display disabled it returns before touching visibility, leaving the previous
        /// state. Otherwise the X readout shows only for an on marker whose converted trace number
        /// is 0, which is MarkerTrace value 1 through TraceNumberConverter.
        /// </summary>
        private void MarkerXChangedAction(ResultValueEx pv)
        {
            if (!IsDisplayEnabled()) return;
            int selected = GetSelectedNumber() - 1;
            pv.IsVisible = GetState(selected) && GetTraceNumber(selected) == 0;
            pv.RefreshMetadata();
        }

        private string GetReadoutString(double val)
        {
            if (double.IsNaN(val)) return "---";
            StringBuilder sb = new StringBuilder();
            sb.Append(DDemodDisplayUtils.AdjustValue(val, "F4"));
            sb.Append(GetMarkerYUnitString(GetSelectedNumber() - 1));
            return sb.ToString();
        }

        /// <summary>
        /// Polar results replace the Y readout with an "I:" readout of the real part, shown while
        /// the selected marker is on; other results use the base setup.
        /// </summary>
        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            if (IsPolarResult)
            {
                paramValue.LabelFunc = () =>
                {
                    return "I:";
                };
                paramValue.Modifier = new ValueModifier<ResultValueEx>(
                    pv =>
                    {
                        if (IsDisplayEnabled())
                            pv.IsVisible = GetState(GetSelectedNumber() - 1);
                    },
                    Dictionary[Keys.SelectedMarker],
                    Dictionary[Keys.Mode],
                    Dictionary[Keys.TraceNumber],
                    DisplayEnable);
                // The array is fetched once here, and the readout indexes it with the selection
                // current at each call.
                IParameterArray markerYArray = Dictionary.SafeGet<IParameterArray>(Keys.Y);
                paramValue.GetFunction = () =>
                {
                    return GetReadoutString((double)markerYArray[GetSelectedNumber() - 1].Value);
                };
            }
            else
                base.SetMarkerYProperties(paramValue);
        }

        /// <summary>
        /// Mirrors SetMarkerYProperties for the imaginary part, labeled "Q:" and read from the Z
        /// array.
        /// </summary>
        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            if (IsPolarResult)
            {
                paramValue.LabelFunc = () =>
                {
                    return "Q:";
                };
                paramValue.Modifier = new ValueModifier<ResultValueEx>(
                    pv =>
                    {
                        if (IsDisplayEnabled())
                            pv.IsVisible = GetState(GetSelectedNumber() - 1);
                    },
                    Dictionary[Keys.SelectedMarker],
                    Dictionary[Keys.Mode],
                    Dictionary[Keys.TraceNumber],
                    DisplayEnable);
                IParameterArray markerZArray = Dictionary.SafeGet<IParameterArray>(Keys.Z);
                paramValue.GetFunction = () =>
                {
                    return GetReadoutString((double)markerZArray[GetSelectedNumber() - 1].Value);
                };
            }
            else
                base.SetMarkerZProperties(paramValue);
        }

        /// <summary>
        /// Fills the base marker info, then forces the mode to Off when MarkerIsOnTrace is false.
        /// It flags the graph as polar when the marker's window shows I/Q or one of the three
        /// eye-diagram traces, using the same window-to-trace lookup as GetTraceNumber.
        /// </summary>
        public override void UpdateMarkerInfo(MarkerInfo info, int index)
        {
            base.UpdateMarkerInfo(info, index);
            info.Mode = (MarkerIsOnTrace(index)) ? info.Mode : MarkerMode.Off;
            int n = Dictionary.SafeGet<IIntParameterArray>("MarkerWindow")[index].Value; // Window
            TraceDataType traceData = (TraceDataType)Dictionary.SafeGet<IEnumParameterArray>("WindowResultSelection")[n - 1].Value;
            TraceFormatType traceFormat = (TraceFormatType)Dictionary.SafeGet<IEnumParameterArray>("WindowResultFormat")[n - 1].Value;
            MarkerTrace tn = DDemodResultUtils.GetMarkerTrace(traceData, traceFormat);
            info.IsPolarGraph = MarkerTrace.Iq == tn || MarkerTrace.EyeDiagramIx == tn || MarkerTrace.EyeDiagramIy == tn || MarkerTrace.EyeDiagramQx == tn;
        }

        /// <summary>
        /// Hook for deciding whether a marker lies on its trace; it reads the base mode and returns
        /// true, so UpdateMarkerInfo keeps the base mode unless a subclass overrides this.
        /// </summary>
        protected virtual bool MarkerIsOnTrace(int index)
        {
            MarkerMode mode = base.GetMode(index);
            return true;
        }
    }
}
