/*
 * Drives one pulse-analysis graph window chosen by ResultIndex; each per-window setting is an
 * entry of a parameter array read at ResultIndex, and the WindowResultSelection entry decides
 * whether the window draws a time trace, spectrum, spectrogram, PDF, histogram, trend line or
 * scatter plot. The constructor registers values whose change callbacks only raise three update
 * flags, and Refresh later consumes those flags to rebuild traces, pulse highlight slots, scatter
 * highlights and segment starts. Axis ranges come from reference value, scale per division and
 * reference position, plus a display time offset for time results. Range selection and marker
 * placement map graph coordinates back to pulse numbers, which are written to the selected-pulse
 * parameters inside undo transactions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Pulse;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    [View(typeof(PulseTraceView))]
    internal sealed class PulseTraceViewModel : TraceResultViewModelBase, IPulseResultViewModel
    {
        /// <summary>
        /// Both axes are split into ten divisions, so a full axis spans ten times the scale per
        /// division; for example 1 µs per division gives a 10 µs wide X axis.
        /// </summary>
        private const int NumberOfXDivisions = 10;
        private const int NumberOfYDivisions = 10;
        /// <summary>
        /// Reset to ConstantDistance at the start of every UpdateTrace and switched to BarGraph
        /// only for histogram results; GetGraphDrawType returns whatever the last trace update left
        /// here.
        /// </summary>
        GraphDrawType _drawType = GraphDrawType.ConstantDistance;
        /// <summary>
        /// The graph scale for which spectrogram-with-spectrum scans were last redrawn; Refresh
        /// compares the current scale against it to decide whether the scans must be cleared and
        /// redrawn.
        /// </summary>
        private GraphProperties _previousGraphProperties;
        private PulseHighlightInfoGenerator _highlightInfoGenerator;
        /// <summary>
        /// Cached copy of ResultData, refreshed by the annotation getters and by Refresh;
        /// UpdateTrace, FormatXValue, SelectPulses and the highlight builders read this field
        /// instead of re-reading the parameter, so it must be assigned before they run.
        /// </summary>
        private ResultData _resultData;
        /// <summary>
        /// Emitter ID per pulse index, reloaded by UpdateHighlight and by each enumeration of
        /// GetScatterPoints; GetEmitterId reads whichever copy was loaded last.
        /// </summary>
        private float[] _emitterIds;
        /// <summary>
        /// First and last pulse numbers (1-based) hit by the last mouse range selection, or -1 when
        /// none; SelectPulses writes them and the SelectedTraceIndex setter uses them only when
        /// both are positive.
        /// </summary>
        private int _selectedPulsesStartNumber = -1;
        private int _selectedPulsesStopNumber = -1;
        /// <summary>
        /// Set by the HighlightDependency callback; Refresh rebuilds highlight slots and scatter
        /// highlights and then clears it.
        /// </summary>
        private bool _highlightUpdateNeeded;
        /// <summary>
        /// Set by the LevelLineDependency callback; Refresh only re-notifies Traces for it and then
        /// clears it.
        /// </summary>
        private bool _levelLineUpdateNeeded;
        /// <summary>
        /// Set by the TraceDependency callback; when Refresh sees it, it runs the full rebuild and
        /// clears all three flags.
        /// </summary>
        private bool _traceUpdateNeeded;
        /// <summary>
        /// Together with _previousXScatterMetrics this is the cache key for _xValueConverter: the
        /// converter is rebuilt whenever the primary trace or any X scatter metric differs from
        /// these snapshots.
        /// </summary>
        private TraceData _previousTraceData;
        private TableMetric[] _previousXScatterMetrics;
        private PulseNumericConverter _xValueConverter;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="viewData">ビューデータです。</param>
        /// <param name="info">値情報です。</param>
        /// <param name="parent">親ターゲットです。</param>
        /// <param name="locator">ロケータです。</param>
        /// <param name="serviceContext">サービスコンテキストです。</param>
        /// <param name="index">当Windowの表示Index</param>
        //NOTE : [危険な警告 CA2214 : 可能なオーバーライド可能メソッド呼出し] の抑止
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public PulseTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, int index)
            : base(viewData, null, parent, locator, serviceContext)
        {
            // The highlight generator and the marker adapter are created before AddValues and
            // InitializeContextMenu, which call MarkerAdapter.SetMarkerZProperties and read
            // MarkerAdapter.Keys.
            _highlightInfoGenerator = new PulseHighlightInfoGenerator(Data);
            // The marker adapter receives GetYAxisMin as a delegate, so it reads the current Y
            // axis minimum each time it calls it rather than a value fixed here.
            MarkerAdapter = new PulseMarkerAdapter(viewData, index, new Func<double>(GetYAxisMin));
            Initialize(info);

            // GetParameter indexes every per-window parameter array by ResultIndex, so this must
            // be set before AddValues and the other calls below that use GetParameter.
            this.ResultIndex = index;

            // Trace 0 is the measured trace and must be a PulseDisplayTrace because UpdateTrace
            // casts it to set DisplayRegions and IsScatterPlot; traces 1 and 2 start hidden and
            // UpdateExtraTraces shows them from ReferenceTraceEnabled and ErrorTraceEnabled.
            Traces.Add(new PulseDisplayTrace(0) { IsVisible = true });
            Traces.Add(new DisplayTrace(1) { IsVisible = false });
            Traces.Add(new DisplayTrace(2) { IsVisible = false });
            // Created once; UpdateHighlight clears and refills this same list in place and then
            // notifies the view.
            Slots = new List<PulseHighlightInfo>();

            AddValues();
            InitializeContextMenu();
            // Initial snapshot so the first FormatXValue call has something to compare against
            // when deciding whether to rebuild the X value converter.
            _previousXScatterMetrics = GetXScatterMetrics().ToArray();
        }

        public int ResultIndex { get; private set; }

        public List<PulseHighlightInfo> Slots { get; private set; }

        public IScanCollection Scans { get; private set; }

        public MapType MapAppearance { get; private set; }

        public Visibility YAxisAnnotationVisibility { get; private set; }

        public ScatterPlotHighlightInfo[] ScatterPlotHighlight { get; private set; }

        public float[] SegmentStart { get; private set; }

        /// <summary>
        /// Valueを初期化します。
        /// </summary>
        private void AddValues()
        {
            // This window's WindowResultSelection entry is listed as a dependency of most values
            // below, so they recompute whenever the window switches to another result kind.
            var resultDataParameter = GetParameter("WindowResultSelection");

            // The left and right X annotations share this list because both are derived from the
            // same reference value, scale, reference position, display time offset and X scatter
            // metric.
            var dependentParameters = new object[] { resultDataParameter, GetParameter("XRefValue"), GetParameter("XScalePerDiv"), GetParameter("XRefPosition"), "DisplayTimeOffset", "XScatterMetric" };
            AddValue(new ComputedValue<string>(Data, "XLeftAnnotation", true, dependentParameters: dependentParameters) { GetFunction = GetXLeftAnnotation });
            AddValue(new ComputedValue<string>(Data, "XRightAnnotation", true, dependentParameters: dependentParameters) { GetFunction = GetXRightAnnotation });
            // The center annotation only shows the scatter metric names, so it depends on the
            // result selection and the two scatter metrics and not on the axis settings.
            AddValue(new ComputedValue<string>(Data, "XCenterAnnotation", true, dependentParameters: new object[] { resultDataParameter, "XScatterMetric", "YScatterMetric" })
            {
                GetFunction = GetXCenterAnnotation
            });

            // RBW and acquisition length are visible only for FFT, AutoCorrelation and
            // AverageSpectrum results, as decided by IsSpectrumAnnotationEnabled; StaticSpectrum
            // does not show them.
            AddValue("RbwAnnotation", new NumericParamValue(Data.SafeGet<IParameter>("ActualRbw"), null, true)
            {
                LabelFunc = SoftpanelResources.Methods.ResBw,
                Modifier = new ValueModifier<ParamValue>(value => value.IsVisible = IsSpectrumAnnotationEnabled(), new object[] { resultDataParameter })
            });

            AddValue("AcqLengthAnnotation", new NumericParamValue(Data.SafeGet<IParameter>("ActualResultLength"), null, true)
            {
                LabelFunc = SoftpanelResources.Methods.AcqTime,
                Modifier = new ValueModifier<ParamValue>(value => value.IsVisible = IsSpectrumAnnotationEnabled(), new object[] { resultDataParameter })
            });

            // The reference value takes an absolute unit and the scale per division a relative
            // unit, both chosen by PulseViewData from the current result and scatter metric, so
            // the modifiers are re-run when either changes.
            AddValue(new NumericParamValue(GetParameter("XRefValue"), null, true)
            {
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Modifier = new ValueModifier<ParamValue>(Data, paramValue => PulseViewData.UpdateAbsoluteXUnit(paramValue, (ResultData)resultDataParameter.Value, Data), new object[] { resultDataParameter, "XScatterMetric" }),
            });

            AddValue(new NumericParamValue(GetParameter("XScalePerDiv"), null, true)
            {
                LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                Modifier = new ValueModifier<ParamValue>(Data, paramValue => PulseViewData.UpdateRelativeXUnit(paramValue, (ResultData)resultDataParameter.Value, Data), new object[] { resultDataParameter, "XScatterMetric" }),
            });

            // The Y reference and scale also depend on AmplitudeTraceUnit because the unit they
            // display follows the amplitude unit of the trace as well as the result and Y scatter
            // metric.
            AddValue("ReferenceLevel", new NumericParamValue(GetParameter("YRefValueArray"), null, true)
            {
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Modifier = new ValueModifier<ParamValue>(Data, paramValue => PulseViewData.UpdateAbsoluteYUnit(paramValue, (ResultData)resultDataParameter.Value, Data), new object[] { resultDataParameter, "AmplitudeTraceUnit", "YScatterMetric" }),
            });

            AddValue("ScalePerDivision", new NumericParamValue(GetParameter("YScalePerDivArray"), null, true)
            {
                LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                Modifier = new ValueModifier<ParamValue>(Data, paramValue => PulseViewData.UpdateRelativeYUnit(paramValue, (ResultData)resultDataParameter.Value, Data), new object[] { resultDataParameter, "AmplitudeTraceUnit", "YScatterMetric" }),
            });

            // Changes to any pulse selection or analysis window setting only raise a flag; the
            // slots are rebuilt later in Refresh, so several changes between refreshes cost one
            // rebuild.
            AddValue(new DependencyValue(
                Data, 
                "HighlightDependency",
                GetHighlightRelatedParameters())
            {
                ChangedAction = () => _highlightUpdateNeeded = true
            });

            // Fetched once because the same parameter feeds both the IsThresholdLineVisible value
            // and the LevelLineDependency below.
            var thresholdLineVisibleParamater = Data.SafeGet<IParameter>("DemodPulseDetectThreshLineVisible");
            // The threshold level is re-read and reconverted by ConvertLevel whenever the detected
            // level, the amplitude unit or the result selection changes, since all three affect
            // the converted value.
            AddValue(new ComputedValue<double>(
                Data,
                "ThresholdLevel",
                false,
                dependentParameters:new object[]
                {
                    Data.SafeGet<IParameter>("DetectedThresholdLevel"),
                    Data.SafeGet<IParameter>("AmplitudeTraceUnit"),
                    resultDataParameter
                })
            {
                GetFunction = GetThresholdLevel
            });

            // Visibility of the threshold line follows both the visibility switch and the result
            // kind, because IsThresholdLineVisible allows the line only on PvT and
            // StaticTimeCapture.
            AddValue(new ComputedValue<bool>(
                Data,
                "IsThresholdLineVisible",
                false,
                dependentParameters:new object[]
                {
                    thresholdLineVisibleParamater,
                    resultDataParameter
                })
            {
                GetFunction = IsThresholdLineVisible
            });

            // Same conversion path as ThresholdLevel, applied to the video trigger level.
            AddValue(new ComputedValue<double>(
                Data,
                "TriggerLevel",
                false,
                dependentParameters:new object[]
                {
                    Data.SafeGet<IParameter>("Video Trigger Level"),
                    Data.SafeGet<IParameter>("AmplitudeTraceUnit"),
                    resultDataParameter
                })
            {
                GetFunction = GetTriggerLevel
            });
            // The trigger line depends on the trigger source because IsTriggerLineVisible shows it
            // only for a video trigger.
            AddValue(new ComputedValue<bool>(
                Data,
                "IsTriggerLineVisible",
                false,
                dependentParameters:new object[]
                {
                    Data.SafeGet<IParameter>("TriggerSource"),
                    resultDataParameter
                })
            {
                GetFunction = IsTriggerLineVisible
            });
            // Any change here raises _levelLineUpdateNeeded, which makes Refresh send a Traces
            // notification without rebuilding trace data.
            AddValue(new DependencyValue(
                Data,
                "LevelLineDependency",
                thresholdLineVisibleParamater,
                Data.SafeGet<IParameter>("TriggerSource"),
                Data.SafeGet<IParameter>("Video Trigger Level"),
                resultDataParameter)
            {
                ChangedAction = () => _levelLineUpdateNeeded = true
            });

            // Any of these changes forces the full rebuild path in Refresh: trace data, extra
            // trace visibility, scatter points and emitter filtering all depend on them.
            AddValue(new DependencyValue(
                Data,
                "TraceDependency",
                resultDataParameter,
                GetParameter("MeasuredTraceEnabled"),
                GetParameter("ReferenceTraceEnabled"),
                GetParameter("ErrorTraceEnabled"),
                "XScatterMetric",
                "YScatterMetric",
                "IsScatterPlotBasedOnFullRangeAnalysis",
                "EmitterPulseDisplayMode",
                "TargetEmitterDisplayEnable")
            {
                ChangedAction = () => { _traceUpdateNeeded = true; }
            });

            // The shared Result value is cloned and rebound to this window's own result parameter
            // so each window keeps its own selection; the window title is re-notified because its
            // label includes the selected result text.
            var resultSelection = ((EnumParamValue)ViewData["Result"]).Clone();
            resultSelection.SafeSwapParam(resultDataParameter);
            resultSelection.OnChange = () => NotifyOfPropertyChange(() => WindowTitle);

            AddValue("Result", resultSelection);

            // The X scatter metric value edits one entry of the metric array: ActiveIndex is moved
            // to the scatter index of the current result, and the control is hidden when the
            // result is not a scatter plot (index below zero).
            AddValue(new EnumParamValue(base.Data.SafeGet<IParameterArray>("XScatterMetric"), 0, typeof(TableMetric), null){
                LabelFunc = () => SoftpanelResources.Scatter + " X",
                Modifier = new ValueModifier<ParamValue>(paramValue =>
                {
                    var scatterIndex = PulseMeasurement.GetScatterIndex(ResultData);
                    if (scatterIndex >= 0)
                    {
                        paramValue.ActiveIndex = scatterIndex;
                    }

                    paramValue.IsVisible = scatterIndex >= 0;
                }, new object[] { resultDataParameter })
            });

            // Same binding as the X metric, applied to the Y scatter metric array.
            AddValue(new EnumParamValue(base.Data.SafeGet<IParameterArray>("YScatterMetric"), 0, typeof(TableMetric),null)
            {
                LabelFunc = () => SoftpanelResources.Scatter + " Y",
                Modifier = new ValueModifier<ParamValue>(paramValue =>
                {
                    var scatterIndex = PulseMeasurement.GetScatterIndex(ResultData);
                    if (scatterIndex >= 0)
                    {
                        paramValue.ActiveIndex = scatterIndex;
                    }

                    paramValue.IsVisible = scatterIndex >= 0;
                }, new object[] { resultDataParameter })
            });

            
            AddValue(new ResultValueEx("MarkerZ"));
            MarkerAdapter.SetMarkerZProperties(this.MarkerZ);

            // The title shows a 1-based window number and the result name; for example ResultIndex
            // 0 with result PvT reads as "1 " followed by that result's display text.
            WindowTitle.LabelFunc = () => (ResultIndex + 1) + " " + Values[ "Result" ].ValueAsString;

            PulseViewModel.SetupResultSelectionComboBox(this);
        }

        /// <summary>
        /// Values更新監視用リストを作ります。
        /// </summary>
        /// <returns>Values更新監視用リストです。</returns>
        private object[] GetHighlightRelatedParameters()
        {
            // Each key is resolved to its parameter object so the returned array can be used
            // directly as the dependency list of HighlightDependency; all of these settings change
            // which pulses or time windows UpdateHighlight marks.
            var parameters = new[]
            {
                "DemodPulseSelPulsesUseAll",
                "DemodPulseSelPulsesStart",
                "DemodPulseSelPulsesCount",
                "DemodPulseSelPulsesPart",
                "DemodPulseSelPulsesIncludeExtra",
                "DemodPulseRippleMeasWidth",
                "DemodPulseFreqPhaseMeasWidth",
                "DemodPulsePulseToPulseSameAsFreqPhaseAnalPart",
                "DemodPulsePulseToPulseAnalRef",
                "DemodPulsePulseToPulseAnalOffset",
                "DemodPulsePulseToPulseAnalWndLen",
                "DemodPulseSelPulsesHighlight"
            }.Select(key => Data.SafeGet<IParameter>(key)).ToArray();
            return parameters;
        }

        private void InitializeContextMenu()
        {
            // The marker mode value edits the mode entry of the selected marker: selected marker
            // numbers are 1-based, so marker 2 maps to ActiveIndex 1.
            var modeParam = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            var markerModeValue = new EnumParamValue(modeParam, 0, typeof(Agilent.SA.Measurements.MarkerDepInfos.MarkerType), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, new object[] { selectedMarkerParameter })
            };
            AddValue(markerModeValue);

            // The marker mode items below all share markerModeValue and differ only in the mode
            // they set and the label taken from the enum's GUI name.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Single),
                markerModeValue,
                Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Single
            );
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta),
                markerModeValue,
                Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta
            );
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.DeltaPair),
                markerModeValue,
                Agilent.SA.Measurements.MarkerDepInfos.MarkerType.DeltaPair
            );
            // Peak search is routed through ExecuteMarkerAction with the action key, the same path
            // as other marker actions.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(
                () => SoftpanelResources.Methods.PeakSearch(),
                () => ExecuteMarkerAction("PeakSearchAction")
            );
            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Stores the current result in _resultData first because FormatXValue reads that field;
        /// table results have no X axis and get an empty annotation.
        /// </summary>
        private string GetXLeftAnnotation()
        {
            _resultData = ResultData;

            if (PulseMeasurement.IsTable(_resultData))
            {
                return string.Empty;
            }

            string caption;
            string value;
            // Spectrum-type results label the left side as the center frequency, computed as the
            // axis midpoint; for example an axis from 1.0 GHz to 1.2 GHz gives 1.1 GHz.
            if (_resultData == ResultData.StaticSpectrum
                || _resultData == ResultData.FFT
                || _resultData == ResultData.AutoCorrelation
                || _resultData == ResultData.AverageSpectrum)
            {
                caption = SoftpanelResources.CenterLong;

                var center = (GetXAxisMin() + GetXAxisMax()) / 2;
                value = FormatXValue(center);
            }
            else
            {
                caption = SoftpanelResources.Start;

                double left;
                var trace = PulseMeasurement.GetPrimaryTrace(_resultData);
                // Segmented-capture traces convert the axis edge through ConvertToUITime; other
                // time traces remove the display offset that GetXAxisMin added, so with XRefValue
                // 0, StartStop and a 2 µs offset the axis starts at 2 µs but the annotation reads
                // 0.
                if (PulseMeasurement.IsSegmentedCaptureSupportedTrace(trace))
                {
                    left = PulseMeasurement.ConvertToUITime(Data, GetXAxisMin(), trace);
                }
                else
                {
                    left = GetXAxisMin() - GetDisplayXOffset();
                }

                value = FormatXValue(left);
            }

            return caption + " " + value;
        }
        /// <summary>
        /// Mirrors GetXLeftAnnotation: spectrum-type results show the span, other results show the
        /// stop time with the same segmented-capture or offset handling on the right edge.
        /// </summary>
        private string GetXRightAnnotation()
        {            
            _resultData = ResultData;

            if (PulseMeasurement.IsTable(_resultData))
            {
                return string.Empty;
            }

            string caption;
            string value;
            if (_resultData == ResultData.StaticSpectrum
                || _resultData == ResultData.FFT
                || _resultData == ResultData.AutoCorrelation
                || _resultData == ResultData.AverageSpectrum)
            {
                caption = SoftpanelResources.Span;

                // Span is the full axis width, for example 1.2 GHz minus 1.0 GHz gives 200 MHz.
                var span = GetXAxisMax() - GetXAxisMin();
                value = FormatXValue(span);
            }
            else
            {
                caption = SoftpanelResources.Stop;

                double right;
                var trace = PulseMeasurement.GetPrimaryTrace(_resultData);
                if (PulseMeasurement.IsSegmentedCaptureSupportedTrace(trace))
                {
                    right = PulseMeasurement.ConvertToUITime(Data, GetXAxisMax(), trace);
                }
                else
                {
                    right = GetXAxisMax() - GetDisplayXOffset();
                }

                value = FormatXValue(right);
            }

            return caption + " " + value;
        }
        /// <summary>
        /// Only scatter results get a center annotation; it names the X and Y metrics at the
        /// scatter index of the current result, formatted as "X: &lt;metric&gt;  Y:
        /// &lt;metric&gt;".
        /// </summary>
        private string GetXCenterAnnotation()
        {            
            _resultData = ResultData;

            if (PulseMeasurement.IsScatter(_resultData))
            {
                var index = PulseMeasurement.GetScatterIndex(_resultData);
                var builder = new StringBuilder();
                builder.Append("X: ");
                builder.Append(this.Data.SafeGet<IParameterArray>("XScatterMetric")[index].FormattedValue);
                builder.Append("  Y: ");
                builder.Append(this.Data.SafeGet<IParameterArray>("YScatterMetric")[index].FormattedValue);
                return builder.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Relies on _resultData having been set by the calling annotation getter; the converter is
        /// reused across calls and rebuilt only on first use or when the primary trace or any X
        /// scatter metric has changed since the last build.
        /// </summary>
        private string FormatXValue(double value)
        {
            if (PulseMeasurement.IsTable(_resultData))
            {
                return string.Empty;
            }

            var trace = PulseMeasurement.GetPrimaryTrace(_resultData);
            if (trace != _previousTraceData || !_previousXScatterMetrics.SequenceEqual(GetXScatterMetrics()) || _xValueConverter == null)
            {
                _xValueConverter = new PulseNumericConverter(PulseViewData.GetAbsoluteXUnits(trace, Data), 2);
                _previousTraceData = trace;
                _previousXScatterMetrics = GetXScatterMetrics().ToArray();
            }

            return _xValueConverter.ConvertToString(value);
        }

        /// <summary>
        /// Threshold and trigger levels are stored in dBm and converted to the trace's amplitude
        /// unit before the graph draws the level lines.
        /// </summary>
        private double GetThresholdLevel()
        {
            return ConvertLevel(Data.SafeGetValue<double>("DetectedThresholdLevel"));
        }

        private double GetTriggerLevel()
        {
            return ConvertLevel(Data.SafeGetValue<double>("Video Trigger Level"));
        }

        /// <summary>
        /// StaticTimeCapture always keeps dBm whatever the amplitude unit; otherwise, for 0 dBm the
        /// Voltage branch gives sqrt(0.1) ≈ 0.316 and the Power branch gives 1/500 = 0.002, while
        /// 10 dBm in Power gives 10/500 = 0.02.
        /// </summary>
        private double ConvertLevel(double levelDbm)
        {
            if (ResultData == ResultData.StaticTimeCapture)
            {
                return levelDbm;
            }

            switch (Data.SafeGetValue<AmplitudeTraceUnit>("AmplitudeTraceUnit"))
            {
                case AmplitudeTraceUnit.Voltage:
                    // dBm -> V(peak) : sqrt(0.1)*10^(dBm/20)
                    return Math.Sqrt(0.1) * Math.Pow(10.0, levelDbm / 20.0);

                case AmplitudeTraceUnit.Power:
                    // dBm -> W : 10^(dBm/10)/500
                    return (Math.Pow(10, levelDbm / 10) / 500);

                default:
                    // dBm
                    return levelDbm;
            }
        }

        /// <summary>
        /// The threshold line is drawn only on PvT and StaticTimeCapture results and only while its
        /// visibility switch is on.
        /// </summary>
        private bool IsThresholdLineVisible()
        {
            var result = ResultData;
            return (result == ResultData.PvT || result == ResultData.StaticTimeCapture)
                && Data.SafeGet<IBooleanParameter>("DemodPulseDetectThreshLineVisible").Value;
        }

        /// <summary>
        /// The trigger line is drawn only on PvT and StaticTimeCapture results and only when the
        /// trigger source is video.
        /// </summary>
        private bool IsTriggerLineVisible()
        {
            var result = ResultData;
            return (result == ResultData.PvT || result == ResultData.StaticTimeCapture)
                && Data.SafeGetValue<TriggerSource>("TriggerSource") == TriggerSource.Video;
        }

        /// <summary>
        /// The local named center actually holds the right edge: with Center positioning the
        /// reference is mid-axis, with StartStop it is the left edge, and otherwise it is the right
        /// edge. For example reference 10 µs at 1 µs per division gives 15 µs, 20 µs and 10 µs
        /// respectively, before the display offset is added.
        /// </summary>
        protected override double GetXAxisMax()
        {
            double center;
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.Center:
                    center = GetXRefValue() + GetXScalePerDiv() * NumberOfXDivisions / 2;
                    break;
                case XRefPositionIQ.StartStop:
                    center = GetXRefValue() + GetXScalePerDiv() * NumberOfXDivisions;
                    break;
                default:
                    center = GetXRefValue();
                    break;
            }
            return center + GetDisplayXOffset();
        }

        /// <summary>
        /// Left edge counterpart of GetXAxisMax: with reference 10 µs at 1 µs per division the left
        /// edge is 5 µs for Center, 10 µs for StartStop and 0 µs otherwise, plus the display
        /// offset.
        /// </summary>
        protected override double GetXAxisMin()
        {
            double center;
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.Center:
                    center = GetXRefValue() - GetXScalePerDiv() * NumberOfXDivisions / 2;
                    break;
                case XRefPositionIQ.StartStop:
                    center = GetXRefValue();
                    break;
                default:
                    center = GetXRefValue() - GetXScalePerDiv() * NumberOfXDivisions;
                    break;
            }
            return center + GetDisplayXOffset();
        }

        /// <summary>
        /// Both Y bounds are computed by the base helpers from this window's entries of the Y
        /// reference, scale and position arrays over ten divisions.
        /// </summary>
        protected override double GetYAxisMax()
        {
            return GetYAxisMax(
                GetParameter<IDoubleParameter>("YRefValueArray"),
                GetParameter<IDoubleParameter>("YScalePerDivArray"),
                GetParameter<IEnumParameter>("YRefPosition"),
                NumberOfYDivisions);
        }

        protected override double GetYAxisMin()
        {
            return GetYAxisMin(
                GetParameter<IDoubleParameter>("YRefValueArray"),
                GetParameter<IDoubleParameter>("YScalePerDivArray"),
                GetParameter<IEnumParameter>("YRefPosition"),
                NumberOfYDivisions);
        }

        /// <summary>
        /// Maps the pulse measurement's Y reference position enum onto the graph's; any value other
        /// than Center or Bottom is treated as Top.
        /// </summary>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            var yRefPositionInPulse = (YRefPositionIQ)yRefPositionParameter.Value;

            switch (yRefPositionInPulse)
            {
                case YRefPositionIQ.Center:
                    return YRefPosition.Center;
                case YRefPositionIQ.Bottom:
                    return YRefPosition.Bottom;
                default:
                    return YRefPosition.Top;
            }
        }

        /// <summary>
        /// Inverse of GetXAxisMin and GetXAxisMax: the reference is recovered from the new edges
        /// and the display offset is subtracted because those getters add it back. For example
        /// StartStop with start 2 µs, stop 12 µs and a 2 µs offset stores reference 0 and 1 µs per
        /// division, which maps back to the same 2 µs to 12 µs axis.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            double center;
            switch (GetXRefPosition())
            {
                case (XRefPositionIQ.Center):
                    center = (xStart + xStop) / 2;
                    break;
                case (XRefPositionIQ.StartStop):
                    center = xStart;
                    break;
                default:
                    center = xStop;
                    break;
            }
            GetParameter("XRefValue").Value = center - GetDisplayXOffset();
            GetParameter("XScalePerDiv").Value = (xStop - xStart) / NumberOfXDivisions;
        }

        /// <summary>
        /// Y zoom or pan requests are ignored for AutoCorrelation results. Otherwise the reference
        /// follows the Y position: for Top, a range of −100 to 0 dBm stores reference 0 and 10 dB
        /// per division.
        /// </summary>
        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            if (ResultData == ResultData.AutoCorrelation)
            {
                return;
            }

            double center;
            switch ((YRefPositionIQ)GetParameterValue("YRefPosition"))
            {
                case (YRefPositionIQ.Center):
                    center = (yStart + yStop) / 2;
                    break;
                case (YRefPositionIQ.Bottom):
                    center = yStart;
                    break;
                default:
                    center = yStop;
                    break;
            }
            GetParameter("YRefValueArray").Value = center;
            GetParameter("YScalePerDivArray").Value = (yStop - yStart) / NumberOfYDivisions;
        }

        /// <summary>
        /// Non-scatter results use the base marker placement; on scatter plots the marker snaps to
        /// the pulse nearest the clicked point and its X is set to that pulse's 1-based number.
        /// </summary>
        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            var scatterIndex = PulseMeasurement.GetScatterIndex(ResultData);
            if (scatterIndex < 0)
            {
                base.SetMarkerPositionOverride(markerIndex, xValue, yValue);
                return;
            }

            // Distances are measured in axis-width units so X and Y weigh equally even in
            // different units: with an X axis 10 wide and a Y axis 1 wide, an X gap of 1 counts
            // the same as a Y gap of 0.1. Points with NaN coordinates give a NaN distance, which
            // never compares below dMin, so they are never chosen; if no point qualifies the
            // marker stays where it was.
            var dMin = double.MaxValue;
            var pulseIndex = -1;
            var xWidth = GetXAxisMax() - GetXAxisMin();
            var yWidth = GetYAxisMax() - GetYAxisMin();
            var includesQuasiPoints = Data.SafeGetValue<bool>("IsScatterPlotBasedOnFullRangeAnalysis");
            var isDisplayModeTargetEmitterOnly = IsDisplayModeTargetEmitterOnly();
            var emitterDisplayEnabledFlags = GetEmitterDisplayEnabledFlags();
            foreach (var point in GetScatterPoints(scatterIndex))
            {
                // The emitter filter is skipped when the plot is based on full-range analysis, so
                // every point is a candidate in that mode.
                if (!includesQuasiPoints && !IsEmitterToDisplay(point.EmitterId, isDisplayModeTargetEmitterOnly, emitterDisplayEnabledFlags))
                {
                    continue;
                }
                var d = Math.Pow((point.X - xValue) / xWidth, 2) + Math.Pow((point.Y - yValue) / yWidth, 2);
                if (d < dMin)
                {
                    dMin = d;
                    pulseIndex = point.PulseIndex;
                }
            }
            if (pulseIndex >= 0)
            {
                MarkerAdapter.SetX(markerIndex, pulseIndex + 1);
            }
        }

        /// <summary>
        /// For scatter results the selected trace index is the 0-based first selected pulse; every
        /// other result reports trace 0.
        /// </summary>
        protected override int SelectedTraceIndex
        {
            get
            {
                if (PulseMeasurement.IsScatter(ResultData))
                {
                    return Data.SafeGetValue<int>("DemodPulseSelPulsesStart") - 1;
                }
                return 0;
            }
            set
            {
                // Applies a pending range selection left by SelectPulses: UseAll is turned off and
                // the first-to-last span becomes start and count, so pulses 3 through 7 store
                // start 3 and count 5. Each change is a single undo step.
                if (IsHighlightSupported() && _selectedPulsesStartNumber > 0 && _selectedPulsesStopNumber > 0)
                {
                    //Range selection 予め pulses を選択しておく
                    InstrumentServiceProvider.GetService<IUndoRedoManager>().TransactChange(
                        SoftpanelResources.Methods.SelectedPulses,
                        () =>
                        {
                            Data.SafeGet<IBooleanParameter>("DemodPulseSelPulsesUseAll").Value = false;
                            Data.SafeGet<IIntParameter>("DemodPulseSelPulsesStart").Value = _selectedPulsesStartNumber;
                            Data.SafeGet<IIntParameter>("DemodPulseSelPulsesCount").Value = _selectedPulsesStopNumber - _selectedPulsesStartNumber + 1;
                        });
                }
                // For scatter results the incoming 0-based pulse index becomes a single selected
                // pulse with a 1-based start number.
                if (PulseMeasurement.IsScatter(ResultData))
                {
                    //Marker Peak Search pulse を 1 つ選択する（前後関係留意）
                    InstrumentServiceProvider.GetService<IUndoRedoManager>().TransactChange(
                        SoftpanelResources.Methods.SelectedPulses,
                        () =>
                        {
                            Data.SafeGet<IBooleanParameter>("DemodPulseSelPulsesUseAll").Value = false;
                            Data.SafeGet<IIntParameter>("DemodPulseSelPulsesCount").Value = 1;
                            Data.SafeGet<IIntParameter>("DemodPulseSelPulsesStart").Value = value + 1;
                        });
                }
            }
        }

        /// <summary>
        /// This is an iterator, so SelectPulses only runs once the caller starts enumerating; for
        /// highlight-capable results it records the pulse span and reports trace 0.
        /// </summary>
        protected override IEnumerable<int> GetTraceIndexesIn(ValueRange range)
        {
            if (IsHighlightSupported())
            {
                SelectPulses(range);
                yield return 0;
            }

            // Scatter 選択は IsHighlightSupported によらず可能
            var scatterIndex = PulseMeasurement.GetScatterIndex(ResultData);
            if (scatterIndex >= 0)
            {
                //NOTE : Range Non Display Mode では Measured trace の Range に含まれる全 Marker が選択されるので、含めない
                // 理由： trace 重畳表示の場合に、下位互換が失われてしまう。
                if (Data.SafeGetValue<bool>("IsScatterPlotBasedOnFullRangeAnalysis"))
                {
                    yield break;
                }

                var isDisplayModeTargetEmitterOnly = IsDisplayModeTargetEmitterOnly();
                var emitterDisplayEnabledFlags = GetEmitterDisplayEnabledFlags();
                foreach (var point in GetScatterPoints(scatterIndex))
                {
                    // Bounds are strict, so a point lying exactly on the selection edge is not
                    // selected; points of emitters hidden by the target-emitter filter are
                    // skipped.
                    if (range.XMin < point.X && point.X < range.XMax
                        && range.YMin < point.Y && point.Y < range.YMax
                        && IsEmitterToDisplay(point.EmitterId, isDisplayModeTargetEmitterOnly, emitterDisplayEnabledFlags))
                    {
                        yield return point.PulseIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Builds top-part slots for every pulse from number 1 and keeps those that overlap the
        /// range: start inside, stop inside, or the slot spanning the whole range. For example a
        /// range from 5 µs to 8 µs keeps a slot from 4 µs to 6 µs through its stop time. Only the
        /// lowest and highest matching numbers are kept, so any pulses between them count as
        /// selected too.
        /// </summary>
        private void SelectPulses(ValueRange range)
        {
            var onNumbers = _highlightInfoGenerator.GenerateHighlightInfos(
                    this._resultData, 1, int.MaxValue, SelectedPulsesPart.TopPart, true)
                    .Where(slot => (range.XMin < slot.StartTime && slot.StartTime < range.XMax)
                                   || (range.XMin < slot.StopTime && slot.StopTime < range.XMax)
                                   || (slot.StartTime < range.XMin && range.XMax < slot.StopTime))
                    .Select(slot => slot.Number)
                    .ToArray();
            if (onNumbers.Length > 0)
            {
                _selectedPulsesStartNumber = onNumbers.Min();
                _selectedPulsesStopNumber = onNumbers.Max();
            }
            else
            {
                _selectedPulsesStartNumber = -1;
                _selectedPulsesStopNumber = -1;
            }
        }

        /// <summary>
        /// Table results skip all graph work, including the base refresh.
        /// </summary>
        protected override void Refresh()
        {
            _resultData = ResultData;

            if (PulseMeasurement.IsTable(_resultData))
            {
                return;
            }

            base.Refresh();

            // The full rebuild already covers highlights and trace notifications, so it clears the
            // other two flags as well and the blocks below then do nothing.
            if (_traceUpdateNeeded)
            {
                UpdateScatterPlotHighlight();
                UpdateSegmentStart();
                UpdateTrace();
                UpdateHighlight();
                _traceUpdateNeeded = false;
                _highlightUpdateNeeded = false;
                _levelLineUpdateNeeded = false;
            }
            // A highlight-only change rebuilds the slot and scatter highlight data and re-notifies
            // Traces without reloading trace data.
            if (_highlightUpdateNeeded)
            {
                UpdateScatterPlotHighlight();
                UpdateHighlight();
                NotifyOfPropertyChange(() => Traces);
                _highlightUpdateNeeded = false;
            }
            if (_levelLineUpdateNeeded)
            {
                NotifyOfPropertyChange(() => Traces);
                _levelLineUpdateNeeded = false;
            }

            // For the spectrogram-with-spectrum map, a scale change forces the view to redraw the
            // scans from a cleared state: Cleared is set to true only for the notification, under
            // the display sync lock, then restored, and the new scale is remembered so the next
            // refresh does not repeat it.
            if (MapAppearance == MapType.SpectrogramterSpectrum && !IsSameScale(GraphProperties, _previousGraphProperties))
            {
                lock (Measurement.GetInterface<IDisplaySyncRoot>().DisplaySyncRoot)
                {
                    var previousCleared = Scans.Cleared;
                    Scans.Cleared = true;
                    NotifyOfPropertyChange(() => Scans);
                    Scans.Cleared = previousCleared;
                }
                _previousGraphProperties = GraphProperties;
            }
        }

        /// <summary>
        /// Scales count as equal only when all four axis bounds match exactly as doubles.
        /// </summary>
        private static bool IsSameScale(GraphProperties value1, GraphProperties value2)
        {
            return value1.XAxisMax == value2.XAxisMax
                && value1.XAxisMin == value2.XAxisMin
                && value1.YAxisMax == value2.YAxisMax
                && value1.YAxisMin == value2.YAxisMin;
        }

        /// <summary>
        /// Full rebuild run outside Refresh; it works from the _resultData cached by the last
        /// Refresh or annotation call and leaves no update pending.
        /// </summary>
        protected override void UpdateResults()
        {
            UpdateScatterPlotHighlight();
            UpdateTrace();
            UpdateSegmentStart();
            UpdateHighlight();
            _highlightUpdateNeeded = false;
            _levelLineUpdateNeeded = false;
            _traceUpdateNeeded = false;
        }

        private void UpdateTrace()
        {
            // Trace 0's display regions and scatter flag are reset before UpdateExtraTraces, which
            // may set regions again for Ripple, so state from a previous result does not carry
            // over.
            var trace0 = (PulseDisplayTrace)Traces[0];
            trace0.DisplayRegions = null;
            trace0.IsScatterPlot = false;

            UpdateExtraTraces(_resultData);

            var traceData = PulseMeasurement.GetPrimaryTrace(_resultData);
            var trace = PulseMeasurement.GetTrace(traceData, Data);
            // Defaults apply to every result except the spectrogram cases: a scalar map with the Y
            // axis annotation shown.
            var isSpectrogramOnSpectrumPane = true;
            var mapAppearance = MapType.Scalar;
            _drawType = GraphDrawType.ConstantDistance;
            switch (traceData)
            {
                case TraceData.FreqTimeTrace:
                    UpdateSpectrumTrace(trace);
                    break;
                case TraceData.Time:
                case TraceData.Power:
                case TraceData.Phase:
                case TraceData.Freq:
                    UpdateTimeTrace(trace);
                    break;
                case TraceData.PulseStateInEachTimeSpan:
                    UpdateTimeTrace(trace);
                    break;
                case TraceData.FreqMeasSpectrumPTrace:
                    UpdateFMMeasSpectrumTrace(trace);
                    break;
                // The spectrogram-only map hides the Y axis annotation; its scans are fetched from
                // the measurement and announced under the display sync lock, and the parent is
                // told that scans were updated.
                case TraceData.Spectrogram:
                    UpdateSpectrumTrace(trace);
                    mapAppearance = MapType.OnlySpectrogram;
                    Scans = Measurement.GetInterface<IPulseScanCollectionProvider>().GetSpectrumScans();
                    lock (Measurement.GetInterface<IDisplaySyncRoot>().DisplaySyncRoot)
                    {
                        NotifyOfPropertyChange(() => Scans);
                    }
                    isSpectrogramOnSpectrumPane = false;
                    ((PulseViewModel)Parent).MarkScansUpdated();
                    break;
                case TraceData.SpectrogramterSpectrum:
                    UpdateSpectrumTrace(trace);
                    mapAppearance = MapType.SpectrogramterSpectrum;
                    Scans = Measurement.GetInterface<IPulseScanCollectionProvider>().GetSpectrumScans();
                    lock (Measurement.GetInterface<IDisplaySyncRoot>().DisplaySyncRoot)
                    {
                        // When the scans were just cleared, the current scale becomes the baseline
                        // so the next Refresh does not force another clear for the same scale.
                        if (Scans.Cleared)
                        {
                            _previousGraphProperties = GraphProperties;
                        }
                        NotifyOfPropertyChange(() => Scans);
                    }
                    ((PulseViewModel)Parent).MarkScansUpdated();
                    break;
                case TraceData.PDF:
                    UpdatePdfTrace(trace);
                    break;
                // Scatter points are flattened into interleaved pairs, so points (1, 2) and (3, 4)
                // become [1, 2, 3, 4] with a point count of 2. NaN points are dropped, and the
                // emitter filter is bypassed when the plot is based on full-range analysis.
                case TraceData.PulseTableScatterPlotTrace:
                case TraceData.LongPulseTableScatterPlotTrace:
                    trace0.IsScatterPlot = true;
                    var scatterIndex = PulseMeasurement.GetScatterIndex(traceData);
                    var includesQuasiPoints = Data.SafeGetValue<bool>("IsScatterPlotBasedOnFullRangeAnalysis");
                    var isDisplayModeTargetEmitterOnly = IsDisplayModeTargetEmitterOnly();
                    var emitterDisplayEnabledFlags = GetEmitterDisplayEnabledFlags();
                    var xyInterleavedData = GetScatterPoints(scatterIndex, true)
                        .Where(info => (includesQuasiPoints || IsEmitterToDisplay(info.EmitterId, isDisplayModeTargetEmitterOnly, emitterDisplayEnabledFlags)))
                        .SelectMany(info => new[] { info.X, info.Y })
                        .ToArray();
                    var dataCount = xyInterleavedData.Length / 2;
                        Traces[0].Update(
                            xyInterleavedData,
                            dataCount,
                            totalNumPoints: dataCount);
                    NotifyOfPropertyChange(() => Traces);
                    break;
                // Trend lines and every unlisted trace kind share one path;
                // UpdateTrendLineOrHistogramTrace itself tells trend lines from histograms.
                case TraceData.TrendLine1:
                case TraceData.TrendLine2:
                case TraceData.TrendLine3:
                case TraceData.TrendLine4:
                    UpdateTrendLineOrHistogramTrace(trace, traceData);
                    break;
                default:
                    UpdateTrendLineOrHistogramTrace(trace, traceData);
                    break;

            }

            // The map appearance and Y annotation visibility are only re-notified when they
            // actually change.
            if (mapAppearance != MapAppearance)
            {
                MapAppearance = mapAppearance;
                NotifyOfPropertyChange(() => MapAppearance);
            }

            var yAxisAnnotationVisibility = isSpectrogramOnSpectrumPane ? Visibility.Visible : Visibility.Hidden;
            if (YAxisAnnotationVisibility != yAxisAnnotationVisibility)
            {
                YAxisAnnotationVisibility = yAxisAnnotationVisibility;
                NotifyOfPropertyChange(() => YAxisAnnotationVisibility);
            }
        }

        /// <summary>
        /// The X axis starts at center − span/2 with one step per point gap; for example center 1
        /// GHz, span 100 MHz and 1001 points start at 950 MHz in 100 kHz steps. An empty trace
        /// leaves the previous data in place.
        /// </summary>
        private void UpdateSpectrumTrace(SAListValue<float> trace)
        {
            if (trace.Length == 0)
            {
                return;
            }
            var center = Data.SafeGet<IDoubleParameter>("Center Frequency").Value;
            var span = Data.SafeGet<IDoubleParameter>("ActualSpan").Value;
            Traces[0].Update(
                trace,
                center - span / 2,
                span / (trace.Length - 1),
                trace.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Time traces always start at 0 with one sample interval per point; the display time
        /// offset is applied through the axis range instead.
        /// </summary>
        private void UpdateTimeTrace(SAListValue<float> trace)
        {
            if (trace.Length == 0)
            {
                return;
            }
            var sampleInterval = Data.SafeGet<IDoubleParameter>("ActualSampleInterval").Value;
            Traces[0].Update(
                trace,
                0,
                sampleInterval,
                trace.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// This spectrum covers 0 to span/2; for example a 10 MHz span with 501 points gives 10 kHz
        /// steps.
        /// </summary>
        private void UpdateFMMeasSpectrumTrace(SAListValue<float> trace)
        {
            if (trace.Length == 0)
            {
                return;
            }
            var span = Data.SafeGet<IDoubleParameter>("ActualSpan").Value;
            Traces[0].Update(
                trace,
                0,
                span / 2 / (trace.Length - 1),
                trace.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// The PDF trace spans 0 to PdfRange, so 1001 points over a range of 100 give a step of
        /// 0.1.
        /// </summary>
        private void UpdatePdfTrace(SAListValue<float> trace)
        {
            if (trace.Length == 0)
            {
                return;
            }
            var range = Data.SafeGet<IDoubleParameter>("PdfRange").Value;
            Traces[0].Update(
                trace,
                0,
                range / (trace.Length - 1),
                trace.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Trend lines are plotted against a 0-based index with step 1; histograms read their start
        /// and bin width from this window's HistogramStart and HistogramDelta entries and switch to
        /// bar drawing even when the trace is empty.
        /// </summary>
        private void UpdateTrendLineOrHistogramTrace(SAListValue<float> trace, TraceData traceData)
        {
            var start = 0.0;
            var increment = 1.0;
            if (PulseMeasurement.IsTrendLine(traceData))
            {                
                start = 0.0;
                increment = 1.0f;
            }
            else
            {
                var histogramStartIndex = ResultIndex;
                start = Data.SafeGet<IDoubleParameterArray>("HistogramStart")[histogramStartIndex].Value;
                increment = Data.SafeGet<IDoubleParameterArray>("HistogramDelta")[histogramStartIndex].Value;
                _drawType = GraphDrawType.BarGraph;
            }
            
            if (trace.Length > 0)
            {
                Traces[0].Update(
                    trace,
                    start,
                    increment,
                    trace.Length);
                NotifyOfPropertyChange(() => Traces);
            }
        }

        /// <summary>
        /// Only PvT, Ripple and FreqPhase results have reference and error traces from the time
        /// trace table, and StaticSpectrum has them from the spectrum traces; for every other
        /// result only the measured trace is shown.
        /// </summary>
        private void UpdateExtraTraces(ResultData resultData)
        {
            TimeTraceData? res1TraceData = null;
            TimeTraceData? res2TraceData = null;
            SelectedPulsesPart? part1 = null;
            var isRangeSelectionEnabled = false;

            switch (resultData)
            {
                case ResultData.PvT:
                    res1TraceData = TimeTraceData.Pvt_Res1;
                    res2TraceData = TimeTraceData.Pvt_Res2;
                    part1 = SelectedPulsesPart.TopPart;
                    break;
                case ResultData.Ripple:
                    res1TraceData = TimeTraceData.Ripple_Res1;
                    res2TraceData = TimeTraceData.Ripple_Res2;
                    part1 = SelectedPulsesPart.FrequencyPhaseAnalysis;
                    break;
                case ResultData.FreqPhase:
                    res1TraceData = TimeTraceData.OnTimeValues;
                    res2TraceData = TimeTraceData.OffTimeValues;
                    part1 = SelectedPulsesPart.FrequencyPhaseAnalysis;
                    break;
                case ResultData.StaticSpectrum:
                    isRangeSelectionEnabled = true;
                    break;
            }

            if (res1TraceData == null || res2TraceData == null)
            {
                if (!isRangeSelectionEnabled)
                {
                    Traces[0].IsVisible = true;
                    Traces[1].IsVisible = false;
                    Traces[2].IsVisible = false;
                    return;
                }
            }

            // When extra traces exist, the visibility of all three follows the measured, reference
            // and error trace switches of this window.
            Traces[0].IsVisible = (bool)GetParameterValue("MeasuredTraceEnabled");
            Traces[1].IsVisible = (bool)GetParameterValue("ReferenceTraceEnabled");
            Traces[2].IsVisible = (bool)GetParameterValue("ErrorTraceEnabled");

            if (isRangeSelectionEnabled)
            {
                // The extra spectrum traces cover 0 to span/2, so their step is df divided by one
                // less than their point count.
                var df = Data.SafeGetValue<double>("ActualSpan") / 2;

                var spectrumTraces = Data.SafeGet<SAListParameterArray<float>>("SpectrumTraces");

                var res1Trace = spectrumTraces[2].Value;
                Traces[1].Update(res1Trace, 0, df / (res1Trace.Length - 1),
                                 res1Trace.Length);
                Traces[1].DisplayRegions = null;

                var res2Trace = spectrumTraces[3].Value;
                Traces[2].Update(res2Trace, 0, df / (res2Trace.Length - 1),
                                 res2Trace.Length);
                Traces[2].DisplayRegions = null;
            }
            else
            {
                var sampleInterval = Data.SafeGetValue<double>("ActualSampleInterval");
                var timeTraces = Data.SafeGet<SAListParameterArray<float>>("TimeTraces");

                // Highlight slots are turned into sample index pairs, rounding the start up and
                // the stop down so only samples inside the slot count: with a 10 ns interval a
                // slot from 105 ns to 398 ns becomes [11, 39]. The pairs are flattened into one
                // array, and an empty result becomes null.
                var displayRegionIndexes = _highlightInfoGenerator
                    .GenerateHighlightInfos(_resultData, 1, int.MaxValue, part1.Value, false)
                    .SelectMany(info => new[]
                    {
                        (int)Math.Ceiling(info.StartTime / sampleInterval),
                        (int)Math.Floor(info.StopTime / sampleInterval),
                    }).ToArray();
                if (displayRegionIndexes.Length == 0)
                {
                    displayRegionIndexes = null;
                }

                // For Ripple with phase compensation for frequency, the measured trace gets its
                // own regions from the generator's extra flag instead of keeping the null set in
                // UpdateTrace.
                if (resultData == ResultData.Ripple && Data.SafeGetValue<bool>("DemodPulseCompPhaseForFreq"))
                {
                    Traces[0].DisplayRegions = _highlightInfoGenerator
                        .GenerateHighlightInfos(_resultData, 1, int.MaxValue, part1.Value, false, true)
                        .SelectMany(info => new[]
                        {
                            (int)Math.Ceiling(info.StartTime / sampleInterval),
                            (int)Math.Floor(info.StopTime / sampleInterval),
                        }).ToArray();
                }

                var res1Trace = timeTraces[(int)res1TraceData.Value].Value;
                Traces[1].Update(res1Trace, 0, sampleInterval, res1Trace.Length);
                Traces[1].DisplayRegions = displayRegionIndexes;
                
                var res2Trace = timeTraces[(int)res2TraceData.Value].Value;
                Traces[2].Update(res2Trace, 0, sampleInterval, res2Trace.Length);
                Traces[2].DisplayRegions = displayRegionIndexes;
            }
        }

        /// <summary>
        /// The previous slot count is taken before clearing so the view is still notified when
        /// highlights disappear; the notification is skipped only when the list was empty before
        /// and is empty after.
        /// </summary>
        private void UpdateHighlight()
        {
            var prevHighlightCount = Slots.Count;
            Slots.Clear();
            if (!IsHighlightSupported()
                || !Data.SafeGetValue<bool>("DemodPulseSelPulsesHighlight"))
            {
                //NOTE : Idle で DC 問題テストを行うための Highlight 情報削除処理追加
                if (Slots.Count == 0 && prevHighlightCount == 0)
                {
                    return;
                }
                NotifyOfPropertyChange(() => Slots);

                return;
            }

            int startPulseNumber;
            int selectedPulseCount;
            // Using all pulses means starting at pulse 1 with an unbounded count; otherwise the
            // user's 1-based start and count are passed on.
            if (Data.SafeGetValue<bool>("DemodPulseSelPulsesUseAll"))
            {
                startPulseNumber = 1;
                selectedPulseCount = int.MaxValue;
            }
            else
            {
                startPulseNumber = Data.SafeGetValue<int>("DemodPulseSelPulsesStart");
                selectedPulseCount = Data.SafeGetValue<int>("DemodPulseSelPulsesCount");
            }

            // Emitter IDs are loaded before any slot builder runs, because
            // AddPulseToPulseAnalysisHighlightSlots reads them through GetEmitterId.
            _emitterIds = (float[])Data.SafeGet<IListParameter>("DetectedEmitterIdTraces").Value.ToArray();

            switch (Data.SafeGetValue<SelectedPulsesPart>("DemodPulseSelPulsesPart"))
            {
                // The All selection overlays rising edge, top part, ripple and falling edge slots,
                // and only the ripple slots show pulse numbers.
                case SelectedPulsesPart.All:
                    AddRisingEdgeHighlightSlots(startPulseNumber, selectedPulseCount, false);
                    AddTopPartHighlightSlots(startPulseNumber, selectedPulseCount, false);
                    AddRippleAnalysisHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    AddFallingEdgeHighlightSlots(startPulseNumber, selectedPulseCount, false);
                    break;
                case SelectedPulsesPart.OnPart:
                    AddOnPartHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    break;
                case SelectedPulsesPart.TopPart:
                    AddTopPartHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    break;
                case SelectedPulsesPart.RippleAnalysis:
                    AddRippleAnalysisHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    break;
                case SelectedPulsesPart.FrequencyPhaseAnalysis:
                    AddFrequencyPhaseAnalysisHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    break;
                case SelectedPulsesPart.PulseToPulseAnalysis:
                    AddPulseToPulseAnalysisHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    break;
                case SelectedPulsesPart.RisingEdge:
                    AddRisingEdgeHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    break;
                case SelectedPulsesPart.FallingEdge:
                    AddFallingEdgeHighlightSlots(startPulseNumber, selectedPulseCount, true);
                    break;
            }

            if (Slots.Count == 0 && prevHighlightCount == 0)
            {
                return;
            }
            NotifyOfPropertyChange(() => Slots);
        }

        private void AddOnPartHighlightSlots(int startPulseNumber, int selectedPulseCount, bool isNumberVisible)
        {
            AddHighlightSlots(
                startPulseNumber, selectedPulseCount, SelectedPulsesPart.OnPart, isNumberVisible);
        }

        private void AddTopPartHighlightSlots(int startPulseNumber, int selectedPulseCount, bool isNumberVisible)
        {
            AddHighlightSlots(
                startPulseNumber, selectedPulseCount, SelectedPulsesPart.TopPart, isNumberVisible);
        }

        private void AddRippleAnalysisHighlightSlots(int startPulseNumber, int selectedPulseCount, bool isNumberVisible)
        {
            AddHighlightSlots(
                startPulseNumber, selectedPulseCount, SelectedPulsesPart.RippleAnalysis, isNumberVisible);
        }

        private void AddFrequencyPhaseAnalysisHighlightSlots(int startPulseNumber, int selectedPulseCount, bool isNumberVisible)
        {
            AddHighlightSlots(
                startPulseNumber, selectedPulseCount, SelectedPulsesPart.FrequencyPhaseAnalysis, isNumberVisible);
        }
        
        /// <summary>
        /// When pulse-to-pulse analysis uses the same part as frequency and phase analysis, those
        /// slots are reused as they are; otherwise each window is built here from the on and off
        /// start times.
        /// </summary>
        private void AddPulseToPulseAnalysisHighlightSlots(int startPulseNumber, int selectedPulseCount, bool isNumberVisible)
        {
            if (Data.SafeGetValue<bool>("DemodPulsePulseToPulseSameAsFreqPhaseAnalPart"))
            {
                AddHighlightSlots(
                    startPulseNumber, selectedPulseCount, SelectedPulsesPart.FrequencyPhaseAnalysis, isNumberVisible);
                return;
            }

            var onTimes = Data.SafeGet<SAListParameter<float>>("OnStartTime").Value;
            var offTimes = Data.SafeGet<SAListParameter<float>>("OffStartTime").Value;
            if (onTimes == null || onTimes.Length < 1 || offTimes == null || offTimes.Length < 1)
            {
                return;
            }
            // The pulse range is clamped to the available pulses: with 10 pulses, start 8 and
            // count 5 give indices 7 through 9.
            var pulseCount = onTimes.Length;
            var startIndex = Math.Min(startPulseNumber - 1, pulseCount - 1);
            var stopIndex = Math.Min(startIndex + selectedPulseCount - 1, pulseCount - 1);

            var sampleInterval = Data.SafeGetValue<double>("ActualSampleInterval");
            // The window is at least one sample interval wide, so a zero length still gives a
            // visible slot.
            var width = Math.Max(Data.SafeGetValue<double>("DemodPulsePulseToPulseAnalWndLen"), sampleInterval);
            var offset = Data.SafeGetValue<double>("DemodPulsePulseToPulseAnalOffset");
            var acquisitionTimeOffset = PulseMeasurement.GetAcquisitionTimeOffset(Data, _resultData);
            var isDisplayModeTargetEmitterOnly = IsDisplayModeTargetEmitterOnly();
            var emitterDisplayEnabledFlags = GetEmitterDisplayEnabledFlags();

            for (var i = startIndex; i <= stopIndex; ++i)
            {
                var emitterId = GetEmitterId(i);
                if (!IsEmitterToDisplay(emitterId, isDisplayModeTargetEmitterOnly, emitterDisplayEnabledFlags))
                {
                    continue;
                }

                double time;
                switch (Data.SafeGetValue<PulseToPulseAnalysisReference>("DemodPulsePulseToPulseAnalRef"))
                {
                    case PulseToPulseAnalysisReference.OnStart:
                        time = onTimes[i];
                        break;
                    case PulseToPulseAnalysisReference.Middle:
                        time = (onTimes[i] + offTimes[i]) / 2;
                        break;
                    default:
                        time = offTimes[i];
                        break;
                }
                // The window is centered on the reference time plus the offset and shifted by the
                // acquisition time offset. For example on 1 µs, off 3 µs and Middle give 2 µs;
                // with a 0.5 µs offset and 1 µs width the slot runs from 2.0 µs to 3.0 µs before
                // the acquisition shift.
                Slots.Add(new PulseHighlightInfo
                {
                    StartTime = time + offset - width / 2 + acquisitionTimeOffset,
                    StopTime = time + offset + width / 2 + acquisitionTimeOffset,
                    Part = SelectedPulsesPart.PulseToPulseAnalysis,
                    Number = i + 1,
                    IsNumberVisible = isNumberVisible,
                    EmitterId = emitterId
                });
            }
        }

        private void AddRisingEdgeHighlightSlots(int startPulseNumber, int selectedPulseCount, bool isNumberVisible)
        {
            AddHighlightSlots(
                startPulseNumber, selectedPulseCount, SelectedPulsesPart.RisingEdge, isNumberVisible);
        }

        private void AddFallingEdgeHighlightSlots(int startPulseNumber, int selectedPulseCount, bool isNumberVisible)
        {
            AddHighlightSlots(
                startPulseNumber, selectedPulseCount, SelectedPulsesPart.FallingEdge, isNumberVisible);
        }

        /// <summary>
        /// All generated slots for the part go through the target-emitter filter before being
        /// appended to Slots.
        /// </summary>
        private void AddHighlightSlots(
            int startPulseNumber, int selectedPulseCount, SelectedPulsesPart part, bool isNumberVisible)
        {
            var isDisplayModeTargetEmitterOnly = IsDisplayModeTargetEmitterOnly();
            var emitterDisplayEnabledFlags = GetEmitterDisplayEnabledFlags();
            Slots.AddRange(_highlightInfoGenerator.GenerateHighlightInfos(
                _resultData, startPulseNumber, selectedPulseCount, part, isNumberVisible)
                .Where(slot => IsEmitterToDisplay(slot.EmitterId, isDisplayModeTargetEmitterOnly, emitterDisplayEnabledFlags)));
        }

        /// <summary>
        /// Pulses past the end of the loaded emitter list or with a NaN ID get −1, which the
        /// target-emitter filter always rejects; other IDs are truncated to int, so 3.0 becomes 3.
        /// </summary>
        private int GetEmitterId(int pulseIndex)
        {
            if (pulseIndex >= _emitterIds.Length)
            {
                return -1;
            }
            var id = _emitterIds[pulseIndex];
            return float.IsNaN(id) ? -1 : (int)id;
        }

        /// <summary>
        /// Segment starts are converted from sample indices to times: samples [0, 1000, 5000] at 10
        /// ns with a 1 µs offset give [1 µs, 11 µs, 51 µs], then the first entry is set to 0,
        /// giving [0, 11 µs, 51 µs]. Results without highlight support get null, and the view is
        /// notified in both cases.
        /// </summary>
        private void UpdateSegmentStart()
        {
            if (IsHighlightSupported())
            {
                var offset = PulseMeasurement.GetAcquisitionTimeOffset(Data, _resultData);
                var sampleInterval = Data.SafeGetValue<double>("ActualSampleInterval");
                var originalTimes = Data.SafeGet<SAListParameter<int>>("SegmentStartSample").Value;
                SegmentStart = ((System.Collections.IEnumerable)originalTimes).Cast<int>().Select(sample => (float)(sample * sampleInterval + offset)).ToArray();

                // SegmentStart には正しく 0 の情報を格納する
                if (SegmentStart.Length != 0)
                {
                    SegmentStart[0] = 0;
                }
            }
            else
            {
                SegmentStart = null;
            }

            NotifyOfPropertyChange(() => SegmentStart);
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return _drawType;
        }

        /// <summary>
        /// Time results shift the X axis by the display time offset, and the capture results also
        /// add the acquisition time offset of the time trace; spectrum-type and other results are
        /// not shifted.
        /// </summary>
        private double GetDisplayXOffset()
        {
            var resultData = ResultData;
            switch (resultData)
            {
                case ResultData.PvT:
                case ResultData.Ripple:
                case ResultData.FreqPhase:
                    return Data.SafeGet<IDoubleParameter>("DisplayTimeOffset").Value;

                case ResultData.StaticTimeCapture:
                case ResultData.IqTimeCapture:
                    return Data.SafeGet<IDoubleParameter>("DisplayTimeOffset").Value
                        + PulseMeasurement.GetAcquisitionTimeOffset(Data, TraceData.Time);

                default:
                    return 0;
            }
        }

        private XRefPositionIQ GetXRefPosition()
        {
            return (XRefPositionIQ)GetParameterValue("XRefPosition");
        }

        private double GetXRefValue()
        {
            return (double)GetParameterValue("XRefValue");
        }

        private double GetXScalePerDiv()
        {
            return (double)GetParameterValue("XScalePerDiv");
        }

        /// <summary>
        /// Limits the RBW and acquisition length annotations to FFT, AutoCorrelation and
        /// AverageSpectrum.
        /// </summary>
        private bool IsSpectrumAnnotationEnabled()
        {
            var resultData = ResultData;
            if (resultData == ResultData.FFT
                || resultData == ResultData.AutoCorrelation
                || resultData == ResultData.AverageSpectrum)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pulse highlights, segment starts and range-based pulse selection are available only for
        /// the five time-domain results listed here.
        /// </summary>
        private bool IsHighlightSupported()
        {
            var resultData = ResultData;
            if (resultData != ResultData.PvT
                && resultData != ResultData.Ripple
                && resultData != ResultData.FreqPhase
                && resultData != ResultData.StaticTimeCapture
                && resultData != ResultData.IqTimeCapture)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads this window's result selection fresh on every access, unlike the _resultData
        /// field, which holds whatever was cached last.
        /// </summary>
        private ResultData ResultData
        {
            get { return (ResultData)GetParameterValue("WindowResultSelection"); }
        }

        private object GetParameterValue(string arrayKey)
        {
            return GetParameter(arrayKey).Value;
        }

        /// <summary>
        /// Every per-window setting lives in a parameter array with one entry per window, selected
        /// by ResultIndex.
        /// </summary>
        private IParameter GetParameter(string arrayKey)
        {
            return Data.SafeGet<IParameterArray>(arrayKey)[ResultIndex];
        }

        /// <summary>
        /// Uses as, so a type mismatch yields null instead of throwing.
        /// </summary>
        private T GetParameter<T>(string arrayKey) where T : class, IParameter
        {
            return GetParameter(arrayKey) as T;
        }

        /// <summary>
        /// After the base state is written, the parent adds this window's result selection to the
        /// same element; Deserialize reads it back in the same order.
        /// </summary>
        public override void Serialize(XElement element)
        {
            base.Serialize(element);

            ((PulseViewModel)Parent).ExportWindowResultSelection(ResultIndex, element);
        }

        public override void Deserialize(XElement element)
        {
            base.Deserialize(element);

            ((PulseViewModel)Parent).ImportWindowResultSelection(ResultIndex, element);
        }

        /// <summary>
        /// highlightIsRemoved records that nothing was shown before, so no notification is sent
        /// when there is still nothing to show. An empty point set is stored as null, which keeps
        /// null the only "no highlight" state. Full-range scatter plots get no highlight.
        /// </summary>
        private void UpdateScatterPlotHighlight()
        {
            var highlightIsRemoved = ScatterPlotHighlight == null;
            ScatterPlotHighlight = null;
            var scatterIndex = PulseMeasurement.GetScatterIndex(ResultData);
            if (scatterIndex >= 0 && !Data.SafeGetValue<bool>("IsScatterPlotBasedOnFullRangeAnalysis"))
            {
                var isDisplayModeTargetEmitterOnly = IsDisplayModeTargetEmitterOnly();
                var emitterDisplayEnabledFlags = GetEmitterDisplayEnabledFlags();
                ScatterPlotHighlight = GetScatterPoints(scatterIndex, true)
                    .Where(info => IsEmitterToDisplay(info.EmitterId, isDisplayModeTargetEmitterOnly, emitterDisplayEnabledFlags))
                    .ToArray();
                if (ScatterPlotHighlight.Length == 0)
                {
                    ScatterPlotHighlight = null;
                }
            }
            else
            {
                ScatterPlotHighlight = null;
            }

            if (highlightIsRemoved && ScatterPlotHighlight == null)
            {
                return;
            }
            NotifyOfPropertyChange(() => ScatterPlotHighlight);
        }

        /// <summary>
        /// Lazily enumerated; callers take ToArray when they need a snapshot to compare later.
        /// </summary>
        private IEnumerable<TableMetric> GetXScatterMetrics()
        {
            return Data.SafeGet<IParameterArray>("XScatterMetric").OfType<IParameter>().Select(parameter => (TableMetric)parameter.Value);
        }

        /// <summary>
        /// This iterator runs only when enumerated and, as a side effect, reloads _emitterIds. The
        /// table source follows the full-range setting, and the X and Y metric values at this
        /// scatter index select which result columns become X and Y.
        /// </summary>
        private IEnumerable<ScatterPlotHighlightInfo> GetScatterPoints(int scatterIndex, bool excludeNaN = false)
        {
            var key = Data.SafeGetValue<bool>("IsScatterPlotBasedOnFullRangeAnalysis") ? "LongPulseTableResultArray" : "PulseTableResultArray";
            var parameter = Data.SafeGet<IListParameterArray>(key);
            var xMetric = (TableMetric)Data.SafeGet<IParameterArray>("XScatterMetric")[scatterIndex].Value;
            var xData = (float[])parameter[(int)xMetric].Value.ToArray();
            var yMetric = (TableMetric)Data.SafeGet<IParameterArray>("YScatterMetric")[scatterIndex].Value;
            var yData = (float[])parameter[(int)yMetric].Value.ToArray();
            _emitterIds = (float[])Data.SafeGet<IListParameter>("DetectedEmitterIdTraces").Value.ToArray();
            int startPulseIndex;
            int stopPulseIndex;
            // Selection bounds are 0-based: start 3 with count 2 marks indices 2 and 3 as
            // selected, and using all pulses marks every index.
            if (Data.SafeGetValue<bool>("DemodPulseSelPulsesUseAll"))
            {
                startPulseIndex = 0;
                stopPulseIndex = int.MaxValue;
            }
            else
            {
                startPulseIndex = Data.SafeGetValue<int>("DemodPulseSelPulsesStart") - 1;
                stopPulseIndex = startPulseIndex + Data.SafeGetValue<int>("DemodPulseSelPulsesCount") - 1;
            }

            // Only indices present in both metric arrays are yielded; when excludeNaN is false,
            // NaN points are still returned, for callers that filter on other grounds.
            var totalPulseCount = Math.Min(xData.Length, yData.Length);
            if (totalPulseCount == 0)
            {
                yield break;
            }

            for (var pulseIndex = 0; pulseIndex < totalPulseCount; ++pulseIndex)
            {
                var isNaN = float.IsNaN(xData[pulseIndex]) || float.IsNaN(yData[pulseIndex]);
                if (excludeNaN && isNaN)
                {
                    continue;
                }

                yield return new ScatterPlotHighlightInfo
                {
                    X = xData[pulseIndex],
                    Y = yData[pulseIndex],
                    EmitterId = GetEmitterId(pulseIndex),
                    IsSelected = startPulseIndex <= pulseIndex && pulseIndex <= stopPulseIndex,
                    PulseIndex = pulseIndex
                };
            }
        }

        private bool IsDisplayModeTargetEmitterOnly()
        {
            return Data.SafeGetValue<EmitterPulseDisplayModeType>("EmitterPulseDisplayMode") == EmitterPulseDisplayModeType.TargetEmitterOnly;
        }

        /// <summary>
        /// Flag i belongs to emitter ID i + 1, as IsEmitterToDisplay indexes with emitterId − 1.
        /// </summary>
        private bool[] GetEmitterDisplayEnabledFlags()
        {
            return Data.SafeGet<IParameterArray>("TargetEmitterDisplayEnable").OfType<IBooleanParameter>().Select(parameter => parameter.Value).ToArray();
        }

        /// <summary>
        /// Outside target-only mode every pulse passes, including ID −1. In target-only mode the ID
        /// must be between 1 and the flag count and its flag set: with flags [true, false], ID 1
        /// passes while IDs 2, 3, 0 and −1 are rejected.
        /// </summary>
        private static bool IsEmitterToDisplay(int emitterId, bool isDisplayModeTargetEmitterOnly, bool[] emitterDisplayEnabledFlags)
        {
            if (isDisplayModeTargetEmitterOnly)
            {
                if (emitterId < 1 || emitterDisplayEnabledFlags.Length < emitterId)
                {
                    return false;
                }

                return emitterDisplayEnabledFlags[emitterId - 1];
            }
            
            return true;
        }
    }
}
