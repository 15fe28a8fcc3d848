/*
 * Adapts swept-SA marker parameters in the view-data dictionary to the generic graph marker model.
 * The constructor maps each marker role to a parameter name and supplies converters for the mode,
 * band-function and trace-number codes. The overrides then read and write those parameters for the
 * graph, the marker table and the readouts. When the zone-span view is shown, marker state is
 * cached per window in view data. When the dictionary holds NdBValue, the GPSA engine is fetched
 * and supplies N dB point data, and it hides markers whose window does not match their trace's
 * output slot.
 */
using System;

using Agilent.SA.GPSA;
using Agilent.SA.Graph;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Microsoft.CSharp.RuntimeBinder;
using Keysight.Ccl.Api.UnitConversions;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using SATypes = Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Agilent.SA.Vsa.CommonUI;
using Keysight.Ccl.Api;
using Keysight.SA;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using MarkerMode = Xsa.Presentation.Graph.MarkerMode;

namespace Xsa.Presentation.SweptSA
{
    public class GpsaMarkerAdapter : MarkerAdapter
    {
        /// <summary>
        /// Set only when the dictionary contains NdBValue and null otherwise, so every engine-based
        /// member must be reached only under that same condition or check for null.
        /// </summary>
        private GpsaEngine _engine;

        /// <summary>
        /// Selects the zone-span behaviour: "ZoneSpanBar" and "ZoneSpanZoom" get extra X/Y refresh
        /// actions and window-specific state caching, and any other value (including null) uses the
        /// base behaviour.
        /// </summary>
        public string ResultName { get; set; }

        public GpsaMarkerAdapter(IViewDataEx viewData, string resultName = null)
            : base(viewData, false)
        {
            this.ResultName = resultName;

            // Maps each logical marker role to the dictionary parameter the base adapter reads or
            // writes. XSetter and GraphX both point at MarkerXBase, so writes and graph positions
            // share one array.
            this.Keys = new KeyNames
            {
                SelectedMarker = "SelectedMarker",
                Mode = "MarkerMode",
                ReferenceTo = "MarkerRef",
                XPoint = "MarkerXPointBase",
                X = MarkerX,
                Y = MarkerY,
                Z = "MarkerZAnnot",
                XSetter = "MarkerXBase",
                GraphX = "MarkerXBase",
                GraphY = "MarkerDispY",
                TableY = "MarkerTableY",
                State = "MarkerState",
                TraceNumber = "MarkerTraceNum",
                ContinuousPeak = "ContinuousPeak",
                Function = "MarkerFunction",
                BandLeft = "BandLeft",
                BandRight = "BandRight",
                FunctionWidth = "MarkerWidth",
                DrawCrossLine = "MarkerLines",
                ZeroDelta = "ZeroDeltaAction",
                SettingsDiagram = "SettingsDiagram",
                ZIndex = "MarkerZPosUI"
            };

            // Turns the integer marker mode code into a graph mode. When IsMarkerZ is set, the
            // codes become point variants: 1 and 3 give Point and 2 gives PointDelta. Otherwise 1,
            // 2 and 3 give Normal, Delta and Fixed.
            this.ModeConverter = mode =>
            {
                switch (mode)
                {
                    case 1:
                        if (this.IsMarkerZ)
                            return MarkerMode.Point;
                        return MarkerMode.Normal;
                    case 2:

                        if (this.IsMarkerZ)
                            return MarkerMode.PointDelta;
                        return MarkerMode.Delta;
                    case 3:

                        if (this.IsMarkerZ)
                            return MarkerMode.Point;
                        return MarkerMode.Fixed;
                    case 0:
                        return MarkerMode.Off;
                    // Any code outside 0–3 raises a debug assertion and falls back to Off, so the
                    // marker simply disappears in release builds.
                    default:
                        AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown MarkerMode type", "Unknown MarkerMode type: " + mode);
                        return MarkerMode.Off;
                }
            };

            // Translates the band function code into a wing type: 0 Off, 1 Noise, 2 Power, 3
            // Density, and any other value asserts and yields Off.
            this.WingTypeConverter = function =>
            {
                switch (function)
                {
                    case 3:
                        return MarkerWingType.Density;
                    case 2:
                        return MarkerWingType.Power;
                    case 1:
                        return MarkerWingType.Noise;
                    case 0:
                        return MarkerWingType.Off;
                    default:
                        AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown BandFunctionMode type", "Unknown BandFunctionMode type: " + function);
                        return MarkerWingType.Off;
                }
            };

            // Marker trace numbers are one-based in the parameters, and the graph wants an index,
            // so trace 1 becomes 0 and trace 3 becomes 2.
            this.TraceNumberConverter = n =>
            {
                return n - 1;
            };

            // The engine is looked up only for measurements that expose N dB points, signalled by
            // the NdBValue parameter.
            if (this.Dictionary.Contains("NdBValue"))
                this._engine = this.Measurement.GetInterface<IGpsaEngineSource>().Engine;
        }

        public override double GetGraphY(int index)
        {
            // An off marker yields NaN so the graph has no Y value to draw.
            if (!GetState(index))
            {
                return double.NaN;
            }

            double gy = this.Dictionary.SafeGet<IDoubleParameterArray>(this.Keys.GraphY)[index].Value;

            ScaleTypeEnumParam scale = this.Dictionary["Y Scale Type"] as ScaleTypeEnumParam;
            IDoubleParameter imp = this.Dictionary["Impedance"] as IDoubleParameter;

            //adjust gy if scaletype is volts
            if (scale != null && scale.Value == SATypes.ScaleType.Vrms && imp != null)
            {
                // In a Vrms scale the stored display value is in dBm and is converted with the
                // current impedance. Without a Y Scale Type or Impedance parameter the dBm value
                // is returned unchanged.
                gy = UnitConversions.ConvertAmplitudeAndPower.DbmToVrms(gy, imp.Value);
            }

            return gy;
        }

        public override void SetX(int index, double val)
        {
            // A fixed marker with an active band function ignores X moves entirely.
            if (GetMode(index) == MarkerMode.Fixed && GetWing(index) != MarkerWingType.Off)
                return;

            double offset = 0.0;

            // The frequency offset is removed only in a non-zero span, so a displayed 1.01 GHz
            // with a 10 MHz offset is stored as 1.00 GHz. In zero span, or when Span is absent,
            // the value is written as given.
            if (this.Dictionary.Contains("Span") && this.Dictionary.SafeGet<IDoubleParameter>("Span").Value > 0)
                offset = this.Dictionary.SafeGet<IDoubleParameter>("Frequency Offset").Value;

            this.Dictionary.SafeGet<IDoubleParameterArray>(this.Keys.XSetter)[index].Value = val - offset;
        }

        public override string GetTableYString(int index)
        {
            if (!GetState(index))
            {
                return "";
            }

            try
            {
                // Before the base text is formatted, the measurement is asked to refresh its
                // marker table. A RuntimeBinderException from that call is swallowed, and the text
                // still comes from the base formatting.
                if (this.Measurement != null)
                {
                    IGpsaMarkerHandler handler = this.Measurement.GetInterface<IGpsaMarkerHandler>();
                    handler.UpdateMarkerTable();
                }
            }
            catch (RuntimeBinderException)
            {
            }

            return base.GetTableYString(index);
        }

        protected override string GetXFormattedValue(int index)
        {
            IBooleanParameter freqAnnot = this.Dictionary["FrequencyAnnotationVisible"] as IBooleanParameter;
            // A missing annotation parameter counts as visible and a missing Span as zero span, so
            // "--- Hz" appears only when frequency annotation is hidden, the span is non-zero and
            // the marker is not a delta.
            bool isAnnotationVisible = freqAnnot == null || freqAnnot.Value;
            IDoubleParameter span = this.Dictionary["Span"] as IDoubleParameter;
            bool isZeroSpan = span == null || span.Value == 0;
            bool isNotDelta = !MarkerInfo.IsDelta(this.GetMode(index));

            if ((!isAnnotationVisible && !isZeroSpan) && isNotDelta)
                return "--- Hz";

            // With the frequency counter on for this marker, the counted frequency replaces the
            // annotated X value.
            if (this.Dictionary.Contains("MarkerCountState") && this.Dictionary.SafeGet<IBooleanParameterArray>("MarkerCountState")[index].Value)
            {
                IFrequencyParameter markerCountResults = this.Dictionary.SafeGet<IFrequencyParameterArray>("MarkerCountResults")[index];
                return MarkerDisplayAdapter.FormatCountResult(markerCountResults.Value);
            }

            try
            {
                return InsertWhiteSpace.Format(this.Dictionary.SafeGet<IDoubleParameterArray>("MarkerXAnnot")[index].FormattedValue);
            }
            catch (ArgumentException)
            {
                // An ArgumentException while reading or formatting the annotation is shown as a
                // blank frequency rather than propagated.
                return "--- Hz";
            }
        }

        public override void SetMarkerXProperties(ResultValueEx paramValue)
        {
            base.SetMarkerXProperties(paramValue);

            // Keeps the base label so that markers without an active counter still get it.
            Func<string> labelBase = paramValue.LabelFunc;

            paramValue.LabelFunc = () =>
            {
                // Uses the currently selected marker, not a fixed index, so the label follows
                // selection. With counting on, marker 3 reads "Cnt3", or "ΔCnt3" in a delta mode.
                int index = this.GetSelectedNumber() - 1;

                if (this.Dictionary.Contains("MarkerCountState") && this.Dictionary.SafeGet<IBooleanParameterArray>("MarkerCountState")[index].Value)
                {
                    string s = "Cnt" + (index + 1);

                    if (MarkerInfo.IsDelta(this.GetMode(index)))
                    {
                        s = "Δ" + s;
                    }

                    return s;
                }

                return labelBase();
            };

            // The zone-span windows also refresh the X readout whenever the Zone Span parameter
            // changes.
            if (ResultName == "ZoneSpanBar" || ResultName == "ZoneSpanZoom")
            {
                IIntParameter zoneSpan = Dictionary.SafeGet<IIntParameter>("Zone Span");
                paramValue.Modifier.AddAction(MarkerXModifyAction, zoneSpan);
            }
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            base.SetMarkerYProperties(paramValue);

            // The same Zone Span refresh applies to the Y readout in zone-span windows.
            if (ResultName == "ZoneSpanBar" || ResultName == "ZoneSpanZoom")
            {
                IIntParameter zoneSpan = Dictionary.SafeGet<IIntParameter>("Zone Span");
                paramValue.Modifier.AddAction(MarkerYModifyAction, zoneSpan);
            }
        }

        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            IParameterArray markerZArray = this.Dictionary.SafeGet<IParameterArray>(this.Keys.Z);
            IEnumParameterArray markerModes = this.Dictionary.SafeGet<IEnumParameterArray>(this.Keys.Mode);
            IIntParameter selectedMarker = this.Dictionary.SafeGet<IIntParameter>(this.Keys.SelectedMarker);
            IParameterArray markerTraceArray = this.Dictionary.SafeGet<IParameterArray>(this.Keys.TraceNumber);

            // label function
            paramValue.LabelFunc = () =>
            {
                // markerNumber ends up equal to GetSelectedNumber() in both branches. The index is
                // clamped at 0, so numbers 0 and 1 both read mode index 0 while the label shows
                // "Mkr0" or "Mkr1".
                int markerNumber = GetSelectedNumber() != selectedMarker.Value ?
                    GetSelectedNumber() : selectedMarker.Value;
                int index = markerNumber - 1 > 0 ? markerNumber - 1 : 0;
                string s = "Mkr" + markerNumber;

                if (MarkerInfo.IsDelta(this.GetMode(index)))
                {
                    s = "Δ" + s;
                }

                return s;
            };

            paramValue.GetFunction = () =>
            {
                // Shows the Z annotation of whichever marker is selected at the time of the read.
                return (markerZArray as IParameterArray)[GetSelectedNumber() - 1].FormattedValue;
            };

            // Re-evaluates visibility when the selection, any marker mode, any trace assignment or
            // display enable changes. While display is disabled, the previous visibility is kept.
            paramValue.Modifier = new ValueModifier<ResultValueEx>(
                delegate(ResultValueEx pv)
                {
                    if (!IsDisplayEnabled())
                    {
                        return;
                    }

                    int index = GetSelectedNumber() - 1;

                    pv.IsVisible = GetState(index);
                },
                selectedMarker, markerModes, markerTraceArray, DisplayEnable);
        }

        public override bool GetState(int index)
        {
            IBooleanParameter zoneSpanView = this.Dictionary.SafeGet<IBooleanParameter>("ZoneSpanViewOn");

            // Outside the zone-span view, state comes straight from the base.
            if (!zoneSpanView.Value)
                return base.GetState(index);

            bool state = false;
            IBooleanParameter zoomWindow = this.Dictionary.SafeGet<IBooleanParameter>("ZoneSpanZoomWindowOn");

            // The bar window reads live state only in single-screen mode and stores it in a
            // view-data value. In split screen it returns that stored value. The debug assertion
            // expects the value to exist.
            if (ResultName == "ZoneSpanBar")
            {
                LocalBoolValueEx localVar = this.ViewData["BarWindowMkrHasTurnedOn"] as LocalBoolValueEx;
                AssertUtil.DebugAssert("BarWindowMkrHasTurnedOn", localVar != null);

                if (!zoomWindow.Value) // Single Screen
                {
                    state = base.GetState(index);
                    localVar.Value = state; // No real action, just cache the state
                }
                else
                {
                    state = localVar.Value;
                }
            }
            else if (ResultName == "ZoneSpanZoom")
            {
                LocalBoolValueEx localVar = this.ViewData["ZoomWindowMkrHasTurnedOn"] as LocalBoolValueEx;
                AssertUtil.DebugAssert("ZoomWindowMkrHasTurnedOn", localVar != null);

                // The zoom window mirrors the bar logic but reads live state in split screen and
                // the cached value otherwise.
                if (zoomWindow.Value) // Split Screen
                {
                    state = base.GetState(index);
                    localVar.Value = state; // No real action, just cache the state
                }
                else
                {
                    state = localVar.Value;
                }
            }
            else
            {
                // Other result names inside the zone-span view still use base state, with no
                // caching.
                state = base.GetState(index);
            }

            return state;
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            base.SetInputMarkerXProperties(paramValue, model);

            IBooleanParameter zeroSpanBoolean = this.Dictionary["ZeroSpanBoolean"] as IBooleanParameter;

            // Only views with a zero-span flag rebuild the X label and units whenever that flag or
            // display enable changes.
            if (zeroSpanBoolean != null)
            {
                paramValue.Modifier.AddAction(pv =>
                {
                    if (!IsDisplayEnabled())
                    {
                        return;
                    }

                    // Clearing first, as the existing comment says, so the label is replaced
                    // rather than left at its earlier function.
                    pv.LabelFunc = null; // need to reset this function so it is set to the proper func
                    pv.LabelFunc = () =>
                    {
                        return GetXLabel(model);
                    };
                },
                zeroSpanBoolean, DisplayEnable);

                MarkerUIDependencyUtilities.SetupUnitsForZeroSpan(zeroSpanBoolean, paramValue);
            }
        }

        #region NdBPoints

        /// <summary>
        /// The N dB point accessors index the engine's N dB point array directly and assume _engine
        /// was set, so they are valid only when NdBValue exists.
        /// </summary>
        public virtual double GetNdbPointsRightX(int index)
        {
            return this._engine.NdBPoints[index].RightPointX;
        }

        public virtual double GetNdbPointsRightY(int index)
        {
            return this._engine.NdBPoints[index].RightPointY;
        }

        public virtual double GetNdbPointsLeftX(int index)
        {
            return this._engine.NdBPoints[index].LeftPointX;
        }

        public virtual double GetNdbPointsLeftY(int index)
        {
            return this._engine.NdBPoints[index].LeftPointY;
        }

        public virtual string GetNdbPointsLabel1(int index)
        {
            return this.Dictionary.SafeGet<IRelativeAmplitudeParameter>("NdBValue").FormattedValue;
        }

        public virtual string GetNdbPointsLabel2(int index)
        {
            ITimeFreqParameter param = this.Dictionary.SafeGet<ITimeFreqParameter>("NdBResult");

            // A stored result of exactly -100.0 is shown as "---" without consulting the engine.
            if (param.Value == -100.0)
            {
                return "---";
            }

            // The marker's one-based trace number selects the user trace. That trace decides
            // whether the result is in Hz (frequency domain) or seconds, and supplies the
            // significant digits.
            int traceIndex = this._engine.Markers[index].TraceNum - 1;
            ISpectrum trace = this._engine.UserTraces[traceIndex].Result;

            param.InternalUnit = trace.IsFreqDomain ? TimeFrequencyUnit.Hz : TimeFrequencyUnit.s;
            XSigDigits.Format(trace, param);

            return InsertWhiteSpace.Format(param.FormattedValue);
        }

        public virtual bool GetNdbPointsVisible(int index)
        {
            return this._engine.NdBPoints[index].Active;
        }

        public virtual bool GetNdbPointsValid(int index)
        {
            return this._engine.NdBPoints[index].Valid;
        }

        #endregion

        public override void UpdateMarkerInfo(MarkerInfo info, int index)
        {
            base.UpdateMarkerInfo(info, index);

            // The N dB fields are filled under the same NdBValue condition that set _engine in the
            // constructor.
            if (this.Dictionary.Contains("NdBValue"))
            {
                info.NdbPointsRightX = this.GetNdbPointsRightX(index);
                info.NdbPointsRightY = this.GetNdbPointsRightY(index);
                info.NdbPointsLeftX = this.GetNdbPointsLeftX(index);
                info.NdbPointsLeftY = this.GetNdbPointsLeftY(index);
                info.NdbPointslabel1 = this.GetNdbPointsLabel1(index);
                info.NdbPointslabel2 = this.GetNdbPointsLabel2(index);
                info.NdBPointsVisible = this.GetNdbPointsVisible(index);
                info.NdBPointsValid = this.GetNdbPointsValid(index);
            }

            // The mode reported to the graph is forced to Off for a marker that is not on its
            // trace, while the stored mode parameter is left unchanged.
            info.Mode = this.MarkerIsOnTrace(index) ? info.Mode : MarkerMode.Off;
        }

        /// <summary>
        /// Even if marker is on, disable it if the marker z is not on the trace that it is measuring
        /// </summary>
        protected virtual bool MarkerIsOnTrace(int index)
        {
            var normalMode = base.GetMode(index);
            bool markerIsOnTrace = true;

            // Example: a marker on trace 2 uses UserTraces[1]. If that trace's output slot is 0
            // but the marker's ZIndex is 1, the marker is treated as off the trace, unless
            // IsMarkerZ is set. Without an engine, or with the marker off, it always counts as on.
            if (this._engine != null && normalMode != MarkerMode.Off)
            {
                Marker[] markers = this._engine.Markers;
                int markerZIndex = markers[index].ZIndex;
                int traceNum = markers[index].TraceNum - 1;
                int traceWindowIndex = this._engine.UserTraces[traceNum].Output.SlotNumber;

                if (!this.IsMarkerZ && markerZIndex != traceWindowIndex)
                {
                    markerIsOnTrace = false;
                }
            }
            return markerIsOnTrace;
        }
    }
}
