/*
 * Bridges the pulse measurement's per-marker parameters to the marker readouts and graph placement
 * of one result window. Each marker's trace data type, read from the MarkerTraceEnum array, picks
 * how its X is placed on the graph: histogram rescaling, scatter lookup, segmented-capture time
 * conversion or a time offset. SetX applies the reverse for the time cases. Four numeric
 * converters hold units for absolute and relative X and Y. UpdateTraceData retargets them when
 * trace type, amplitude unit or scatter metrics change, so the formatting methods call it before
 * converting.
 */
using Agilent.SA.Application.ResourceCatalog;
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Pulse;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// This class is an XFramework implementation of Pulse's Marker interface.
    /// </summary>
    internal class PulseMarkerAdapter : MarkerAdapter
    {
        /// <summary>
        /// Position of this window in per-window arrays such as WindowResultSelection and the
        /// histogram start, delta and point-count arrays.
        /// </summary>
        readonly int _resultIndex;

        /// <summary>
        /// Supplies the current Y-axis minimum; GetGraphY places frequency-demodulation residual
        /// markers there.
        /// </summary>
        readonly Func<double> _getYAxisMinFunc;

        /// <summary>
        /// This window's result selection parameter; TraceNumberConverter reads its Value on every
        /// call, so the mapping follows later selection changes.
        /// </summary>
        readonly IParameter _resultDataParameter;

        /// <summary>
        /// Cache keys for UpdateTraceData: last seen trace type, amplitude unit and scatter metric
        /// lists. They are shared by all marker indexes, so the converters carry the units of
        /// whichever marker was updated last.
        /// </summary>
        TraceData _previousTraceData;
        AmplitudeTraceUnit _previousAmplitudeTraceUnit;
        TableMetric[] _previousXScatterMetric;
        TableMetric[] _previousYScatterMetric;

        /// <summary>
        /// Formatters for absolute and relative X and Y readouts; after construction only their
        /// Units are changed, the instances are kept.
        /// </summary>
        PulseNumericConverter _absoluteXValueConverter;
        PulseNumericConverter _relativeXValueConverter;
        PulseNumericConverter _absoluteYValueConverter;
        PulseNumericConverter _relativeYValueConverter;

        public PulseMarkerAdapter(IViewDataEx viewData, int resultIndex, Func<double> getYAxisMinFunc) : base(viewData, true)
        {
            _resultIndex = resultIndex;
            _getYAxisMinFunc = getYAxisMinFunc;

            _resultDataParameter = Dictionary.SafeGet<IParameterArray>("WindowResultSelection")[_resultIndex];


            // Treats the incoming number as a TraceData value and maps it to a trace index under
            // the current result selection.
            TraceNumberConverter = number => PulseMeasurement.GetTraceIndex((TraceData)number, (ResultData)_resultDataParameter.Value);

            // Starting the cache at TraceData.None builds the converters with None's units; the
            // first UpdateTraceData call for a marker on any other trace type then refreshes them.
            _previousTraceData = TraceData.None;
            _previousAmplitudeTraceUnit = (AmplitudeTraceUnit)Dictionary.SafeGet<IParameter>(PulseKeys.AmplitudeTraceUnit).Value;
            // ToArray takes a fixed snapshot; keeping the lazy query would re-read the dictionary
            // and match whatever the current metrics are, hiding changes.
            _previousXScatterMetric = GetScatterMetrics(PulseKeys.XScatterMetric).ToArray();
            _previousYScatterMetric = GetScatterMetrics(PulseKeys.YScatterMetric).ToArray();

            _absoluteXValueConverter = new PulseNumericConverter(PulseViewData.GetAbsoluteXUnits(_previousTraceData, Dictionary), 6);
            _relativeXValueConverter = new PulseNumericConverter(PulseViewData.GetRelativeXUnits(_previousTraceData, Dictionary), 6);
            _absoluteYValueConverter = new PulseNumericConverter(PulseViewData.GetAbsoluteYUnits(_previousTraceData, Dictionary), 6);
            _relativeYValueConverter = new PulseNumericConverter(PulseViewData.GetRelativeYUnits(_previousTraceData, Dictionary), 6);
        }

        /// <summary>
        /// Adds visibility on top of the base setup: the readout shows only while the selected
        /// marker is on. The selected marker number is 1-based, hence the minus one. With display
        /// disabled, IsVisible is left as it was.
        /// </summary>
        public override void SetMarkerXProperties(ResultValueEx paramValue)
        {
            base.SetMarkerXProperties(paramValue);

            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
                if (IsDisplayEnabled())
                {
                    pv.IsVisible = GetState(GetSelectedNumber() - 1);
                }
            },
               Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker),
               Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode),
               Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber),
               Dictionary.SafeGet<IParameterArray>("WindowResultSelection")[_resultIndex],
               DisplayEnable);
        }

        /// <summary>
        /// Same visibility rule as the X readout, tied to the same parameters.
        /// </summary>
        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            base.SetMarkerYProperties(paramValue);

            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
                if (IsDisplayEnabled())
                {
                    pv.IsVisible = GetState(GetSelectedNumber() - 1);
                }
            },
                Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker),
                Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode),
                Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber),
                Dictionary.SafeGet<IParameterArray>("WindowResultSelection")[_resultIndex],
                DisplayEnable);
        }

        /// <summary>
        /// Third readout row, labelled Y:, shows the scatter-plot Y from the measurement's scatter
        /// handler and is visible only for a scatter trace on an enabled marker. GetYString puts
        /// the scatter X in the ordinary Y row, so the two rows together give both coordinates.
        /// </summary>
        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            paramValue.LabelFunc = () => "Y:";

            paramValue.GetFunction = () =>
            {
                int index = GetSelectedNumber() - 1;
                double yValue = Measurement.GetInterface<IScatterPlotMarkerDataHandler>().GetScatterPlotMarkerScpiY(index);

                // No UpdateTraceData call here; the units are those left by the last formatting
                // call.
                return _absoluteYValueConverter.ConvertToString(yValue);
            };

            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
#region Visible determination

                if (IsDisplayEnabled())
                {
                    int index = GetSelectedNumber() - 1;

                    pv.IsVisible = GetState(index) && PulseMeasurement.IsScatter(GetTraceData(index));
                }
#endregion
            },
                Dictionary[Keys.SelectedMarker],
                Dictionary[Keys.Mode],
                Dictionary[Keys.TraceNumber],
                Dictionary.SafeGet<IParameterArray>("WindowResultSelection")[_resultIndex],
                DisplayEnable);
        }

        /// <summary>
        /// Entry field for the selected marker's X. Each modifier pass rebinds the field to that
        /// marker's X entry, sets visibility, refreshes the converter cache and picks delta or
        /// absolute label and units. Scatter traces then switch to no units with a converter given
        /// 0 instead of 6.
        /// </summary>
        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            paramValue.LabelFunc = SoftpanelResources.Methods.MarkerXValue;

            // Initial units come from the cached trace type, before any modifier pass has run.
            PulseViewData.UpdateAbsoluteXUnit(paramValue, _previousTraceData, Dictionary);

            IDoubleParameterArray markerXArray = model.SafeGet<IDoubleParameterArray>(Keys.X);
            IEnumParameterArray modeArray = model.SafeGet<IEnumParameterArray>(Keys.Mode);


            paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
#region Value determination

                // With display disabled the field keeps its previous binding, label and units.
                if (!IsDisplayEnabled())
                {
                    return;
                }

                int index = GetSelectedNumber() - 1;

                // Rebinds the field to the X entry of the selected marker.
                pv.SafeSwapParam(markerXArray[index]);

                pv.IsVisible = GetState(index);

                // Must run before the unit updates below, which read _previousTraceData.
                UpdateTraceData(index);

                if (MarkerInfo.IsDelta(GetMode(index)))
                {
                    pv.LabelFunc = SoftpanelResources.Methods.MarkerDeltaXValue;

                    PulseViewData.UpdateRelativeXUnit(pv, _previousTraceData, Dictionary);
                }
                else
                {
                    pv.LabelFunc = SoftpanelResources.Methods.MarkerXValue;

                    PulseViewData.UpdateAbsoluteXUnit(pv, _previousTraceData, Dictionary);
                }

                // 14262 - If trace data is the scatter plot, set the x-value to Non-units.
                if (PulseMeasurement.IsScatter(GetTraceData(index)))
                {
                    // This runs after the delta/absolute branch so it replaces the units that
                    // branch just set.
                    var p = (NumericParamValue)(object)pv;

                    p.Units = Units.NoUnits;
                    p.Converter = new PulseNumericConverter(Units.NoUnits, 0);
                }

                // Comes after every label and unit change in this pass.
                pv.RefreshMetadata();
#endregion

            },
                model.SafeGet<IIntParameter>(Keys.SelectedMarker),
                modeArray,
                Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber),
                model.SafeGet<IParameterArray>("WindowResultSelection")[_resultIndex],
                DisplayEnable);
        }

        /// <summary>
        /// Maps a marker's stored X to its position on this window's graph. The trace type is
        /// checked in this order: histogram, scatter, segmented-capture trace. Every other type
        /// gets GetXOffset added.
        /// </summary>
        public override double GetGraphX(int index)
        {
            // We shouldn't check the mode here since the Absolute/Relative concept isn't relevant to the engine/DLL.

            TraceData traceData = GetTraceData(index);

            if (PulseMeasurement.IsHistogram(traceData))
            {
                double riMaxHistogramPoints = Dictionary.SafeGet<IDoubleParameterArray>(PulseKeys.HistogramNumberOfPoints)[_resultIndex].Value;
                double riMinBinCenter = Dictionary.SafeGet<IDoubleParameterArray>(PulseKeys.HistogramStart)[_resultIndex].Value;
                double riHistBinWidth = Dictionary.SafeGet<IDoubleParameterArray>(PulseKeys.HistogramDelta)[_resultIndex].Value;

                // The base X spans the full histogram, from the first bin's left edge to the last
                // bin's right edge; this rescales it onto the bin-center range. Example: 11
                // points, start 0 and width 1 give centers 0..10 and edges -0.5..10.5. Base 10.5
                // maps to 10, base -0.5 to 0, and base 5 to (5 + 0.5) / 11 * 10 = 5. A zero bin
                // width makes the result NaN.
                double riMaxBinCenter = riMinBinCenter + riHistBinWidth * (riMaxHistogramPoints - 1);
                double rdMinHistogram = riMinBinCenter - riHistBinWidth / 2;
                double rdMaxHistogram = riMaxBinCenter + riHistBinWidth / 2;

                return (base.GetGraphX(index) - rdMinHistogram) / (rdMaxHistogram - rdMinHistogram) * (riMaxBinCenter - riMinBinCenter) + riMinBinCenter;
            }

            if (PulseMeasurement.IsScatter(traceData))
            {
                // Scatter markers are placed by the measurement's scatter handler, not by the
                // stored X.
                return Measurement.GetInterface<IScatterPlotMarkerDataHandler>().GetScatterPlotMarkerAbsXPosition(index);
            }

            if (PulseMeasurement.IsSegmentedCaptureSupportedTrace(traceData))
            {
                // Segmented-capture traces convert to trace time instead of adding an offset; SetX
                // uses ConvertToUITime for the reverse.
                return PulseMeasurement.ConvertToTraceTime(Dictionary, base.GetGraphX(index), traceData, true);
            }

            return base.GetGraphX(index) + GetXOffset(index);
        }

        /// <summary>
        /// Takes Y from the common marker handler unless the trace type is one of the cases below.
        /// </summary>
        public override double GetGraphY(int index)
        {
            TraceData traceData = GetTraceData(index);

            switch (traceData)
            {
                case TraceData.FrequencyDemodulationResidual:
                    return _getYAxisMinFunc();

                case TraceData.FrequencyDemodulation:
                {
                    double channelOffset = 0;

                    // The center frequency is added only in absolute frequency report mode; e.g.
                    // handler Y 2e6 with center 1e9 gives 1.002e9. Otherwise the offset stays 0.
                    if ((FrequencyReportMode)Dictionary.SafeGet<IParameter>(PulseKeys.DemodPulseFreqReportMode).Value == FrequencyReportMode.AbsoluteFrequency)
                    {
                        channelOffset = Dictionary.SafeGet<IDoubleParameter>(KeyStrings.CenterFrequency).Value;
                    }

                    return Measurement.GetInterface<ICommonMarkerDataHandler>().GetMarkerAbsYPosition(index) + channelOffset;
                }

                // Estimation traces take Y from the scatter handler, like scatter plots.
                case TraceData.PhaseEstimation:
                case TraceData.FrequencyEstimation:
                    return Measurement.GetInterface<IScatterPlotMarkerDataHandler>().GetScatterPlotMarkerAbsYPosition(index);
            }

            return Measurement.GetInterface<ICommonMarkerDataHandler>().GetMarkerAbsYPosition(index);
        }

        /// <summary>
        /// Writes a graph X back into the marker's X setter. For delta markers the value is first
        /// made relative to the reference marker's base X. Segmented-capture traces then convert to
        /// UI time; all others subtract GetXOffset. Example: value 5e-6, reference at 2e-6 and
        /// offset 1e-6 store 2e-6. No inverse of the histogram rescaling or scatter lookup is
        /// applied.
        /// </summary>
        public override void SetX(int index, double value)
        {
            if (MarkerInfo.IsDelta(GetMode(index)))
            {
                // GetReferenceTo returns a 1-based marker number, so one is subtracted to get the
                // index.
                value = value - base.GetGraphX(GetReferenceTo(index) - 1); // reference to is in 1 based index
            }
            
            TraceData traceData = GetTraceData(index);


            double xAxisSetterValue;
            if (PulseMeasurement.IsSegmentedCaptureSupportedTrace(traceData))
            {
                xAxisSetterValue = PulseMeasurement.ConvertToUITime(Dictionary, value, traceData);
            }
            else
            {
                xAxisSetterValue = value - GetXOffset(index);
            }

            Dictionary.SafeGet<IDoubleParameterArray>(Keys.XSetter)[index].Value = xAxisSetterValue;
        }

        /// <summary>
        /// UpdateTraceData runs first so the converters match this marker's trace. Scatter traces
        /// then show X as a whole number; other traces use the delta or absolute converter chosen
        /// by mode.
        /// </summary>
        protected override string GetXFormattedValue(int index)
        {
            UpdateTraceData(index);

            double value = Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].Value;

            if (PulseMeasurement.IsScatter(GetTraceData(index)))
            {
                // Convert.ToInt32 throws on NaN, so NaN is shown as dashes first. Other values
                // round to nearest with ties to even, so 2.5 shows as 2.
                if (double.IsNaN(value))
                {
                    return "---";
                }

                return Convert.ToInt32(value).ToString();
            }

            return (MarkerInfo.IsDelta(GetMode(index)) ? _relativeXValueConverter : _absoluteXValueConverter).ConvertToString(value);
        }

        public override string GetYString(int index)
        {
            // Y-value is in UserUnit. 

            UpdateTraceData(index);

            // For scatter traces this row reports the X coordinate from the scatter handler with
            // an X: prefix; the Y coordinate appears in the Z readout.
            if (PulseMeasurement.IsScatter(GetTraceData(index)))
            {
                double xValue = Measurement.GetInterface<IScatterPlotMarkerDataHandler>().GetScatterPlotMarkerScpiX(index);

                return "X: " + _absoluteXValueConverter.ConvertToString(xValue);
            }
            else
            {
                // Other traces format the stored Y with the delta or absolute Y converter, chosen
                // by the marker's mode.
                return (MarkerInfo.IsDelta(GetMode(index)) ? _relativeYValueConverter : _absoluteYValueConverter).ConvertToString(Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index].Value);
            }
        }

        /// <summary>
        /// Recomputes all four converters' units from this marker's trace type, then refreshes the
        /// cache. This happens only when the trace type, the amplitude unit or either scatter
        /// metric list differs from the cached values.
        /// </summary>
        void UpdateTraceData(int index)
        {
            // Y-value is in UserUnit. 
            // For scatter plot and constellation diagram, view value will be in unitless. 

            TraceData currentTraceData = GetTraceData(index);
            AmplitudeTraceUnit currentAmplitudeTraceUnit = (AmplitudeTraceUnit)Dictionary.SafeGet<IParameter>(PulseKeys.AmplitudeTraceUnit).Value;

            // SequenceEqual compares element by element in order, so a reordered metric list also
            // counts as a change.
            if (currentTraceData != _previousTraceData ||
                currentAmplitudeTraceUnit != _previousAmplitudeTraceUnit ||
                 !GetScatterMetrics(PulseKeys.XScatterMetric).SequenceEqual(_previousXScatterMetric) ||
                 !GetScatterMetrics(PulseKeys.YScatterMetric).SequenceEqual(_previousYScatterMetric))
            {
                _absoluteXValueConverter.Units = PulseViewData.GetAbsoluteXUnits(currentTraceData, Dictionary);
                _relativeXValueConverter.Units = PulseViewData.GetRelativeXUnits(currentTraceData, Dictionary);
                _absoluteYValueConverter.Units = PulseViewData.GetAbsoluteYUnits(currentTraceData, Dictionary);
                _relativeYValueConverter.Units = PulseViewData.GetRelativeYUnits(currentTraceData, Dictionary);

                _previousTraceData = currentTraceData;
                _previousAmplitudeTraceUnit = currentAmplitudeTraceUnit;
                // Fresh ToArray snapshots so later comparisons run against fixed copies.
                _previousXScatterMetric = GetScatterMetrics(PulseKeys.XScatterMetric).ToArray();
                _previousYScatterMetric = GetScatterMetrics(PulseKeys.YScatterMetric).ToArray();
            }
        }

        // Calculates any offset required to place a marker on the working graph time axis.
        double GetXOffset(int index)
        {
            TraceData traceData = GetTraceData(index);

            // The listed time-axis traces get the display time offset, and the two long
            // versus-time traces add their acquisition time offset on top; every other type gets
            // 0.
            switch (traceData)
            {
                case TraceData.None:
                case TraceData.Trace:
                case TraceData.Residual:
                case TraceData.PhaseFrequency:
                case TraceData.PhaseFrequencyResidual:     
                case TraceData.FrequencyDemodulation:
                case TraceData.PhaseDemodulation:
                case TraceData.PhaseDemodulationResidual:
                case TraceData.PowerDemodulation:
                    return Dictionary.SafeGet<IDoubleParameter>(PulseKeys.DisplayTimeOffset).Value;
                case TraceData.LongPowerVersusTime:
                case TraceData.LongFrequencyVersusTime:
                    return Dictionary.SafeGet<IDoubleParameter>(PulseKeys.DisplayTimeOffset).Value + PulseMeasurement.GetAcquisitionTimeOffset(Dictionary, traceData);
            }
            
            return 0;
        }

        TraceData GetTraceData(int index)
        {
            // Raw per-marker parameter value cast to TraceData; this index is the 0-based marker
            // index.
            return (TraceData)Dictionary.SafeGet<IParameterArray>(PulseKeys.MarkerTraceEnum)[index].Value;
        }

        IEnumerable<TableMetric> GetScatterMetrics(string key)
        {
            // Lazy query: each enumeration reads the metric parameters again, and OfType skips
            // elements that are not IParameter.
            return Dictionary.SafeGet<IParameterArray>(key).OfType<IParameter>().Select(parameter => (TableMetric)parameter.Value);
        }
    }
}
