/*
 * Drives the disturbance analyzer's time-domain result graph. Initialize wires up the parameter
 * objects, the axis annotations, the disturbance indicator line and a watcher on the selected
 * disturbance. Each Refresh then works out how many points are valid and how many fit on screen.
 * From those counts it places the traces either anchored left or anchored right, and draws
 * horizontal limit lines in trace slots offset by 6. The scroll position `_screenOffset` is
 * written by UpdateTrace and read by the left and right time annotations, which list it as a
 * dependency and so recompute when it moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Xsa.Presentation.Utils;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <summary>
    /// Initialize runs from the constructor only when the object is exactly this type, so a derived
    /// class must call it itself. InitializeDataObjects has to run before the annotation and
    /// indicator setup, because those pass the parameter fields into their values as dependencies
    /// at construction time.
    /// </summary>
    [View(typeof(DanResultView))]
    public class DanResultViewModel : EmiTimeDomainResultViewModel
    {
        private DanMeasurement _meas = null;
        private XAxisTimeAnnotation _xAxisAnnot = null;
        private ITimeParameter _timeReference;
        private ITimeParameter _xScalePerDivision;
        private ITimeParameter _measTime;
        private IFrequencyParameter _rbw;
        private IFrequencyParameter _frequency;
        private IEnumParameter<FrequencyRange> _frequencyEnums;
        private IRelativeAmplitudeParameter _mechAtten;
        private SAListParameterArray<float> _traces;
        private IIntParameter _acqPoints;
        private IIntParameterArray _currentSegment;

        /// <summary>
        /// Both counts are recomputed in Refresh and must be current before UpdateTrace and
        /// DrawTrace read them.
        /// </summary>
        private int _numOfValidPoints;
        private int _numPointsOnScreen;
        /// <summary>
        /// This is the index of the first point drawn at the left edge while the trace scrolls. It
        /// is a local value so that computed annotations can depend on it and refresh when it
        /// changes.
        /// </summary>
        private LocalIntValue _screenOffset;
        /// <summary>
        /// This is the reference time expressed as a number of points (reference time divided by
        /// time per point), used to shift a left-anchored trace.
        /// </summary>
        private int _xRefOffset;

        private bool _isLimitLineColourChanged = false;
        private IAmplitudeParameter _limit;

        public LocalDoubleValueEx DistIndicatorLineValue { get; private set; }
        public BooleanParamValue DistIndicatorLineState { get; private set; }

        private IIntParameter _selectedDist;
        private IBooleanParameter _isStart;

        public DanResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext) :
        base(viewData, info, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(DanResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // Call base Initialize in the beginning, because base Initialize resets Traces
            // and sets some visibilities to false, and once we set it here, it will not work anymore.
            base.Initialize();

            _meas = (DanMeasurement)Measurement;

            InitializeDataObjects();

            InitializeAnnotations();

            InitDistIndicatorLine();

            InitEventHandlers();

            // The identity converter passes marker trace numbers through to the traces unchanged.
            MarkerAdapter.TraceNumberConverter = (n) => n;
        }

        private void InitializeDataObjects()
        {
            _selectedDist = Data.SafeGet<IIntParameter>(NameStrings.SelectedDist);
            _isStart = Data.SafeGet<IBooleanParameter>(NameStrings.m_isStart);
            _traces = Data.SafeGet<SAListParameterArray<float>>(NameStrings.DataTrace);
            _acqPoints = Data.SafeGet<IIntParameter>(NameStrings.AcqPoints);
            _currentSegment = Data.SafeGet<IIntParameterArray>(NameStrings.CurrentSegment);
            _screenOffset = new LocalIntValue("ScreenOffset");

            _xAxisAnnot = new XAxisTimeAnnotation(3);
            _timeReference = Data.SafeGet<ITimeParameter>(NameStrings.XRefLevel);
            _xScalePerDivision = Data.SafeGet<ITimeParameter>(NameStrings.XScalePerDiv);
            _frequency = Data.SafeGet<IFrequencyParameter>(NameStrings.Frequency);
            _frequencyEnums = Data.SafeGet<IEnumParameter<FrequencyRange>>(NameStrings.FrequencyRange);
            _rbw = Data.SafeGet<IFrequencyParameter>("Resolution Band Width");
            _measTime = Data.SafeGet<ITimeParameter>(NameStrings.MeasTime);
            _mechAtten = Data.SafeGet<IRelativeAmplitudeParameter>(NameStrings.Attenuation);
            _limit = Data.SafeGet<IAmplitudeParameter>(NameStrings.Limit);
        }

        private void InitializeAnnotations()
        {
            // This maps logical annotation slot names such as XLeftRow1Value to the keys under
            // which this view's values are registered.
            IDictionary<string, string> kt = this.ValuesInfo.KeyMap;

            // The left annotation lists `_screenOffset` as a dependency, so it recomputes while
            // the live trace scrolls, not only when the reference changes.
            this.AddValue(new ComputedValue<string>(Data, kt["XLeftRow1Value"], true, _timeReference, _screenOffset)
            {
                GetFunction = () => _xAxisAnnot.GetTimeAnnotation(GetLeftTimeAnnot())
            });

            var twa = new ComputedValue<string>(Data, kt["XLeftRow2Value"], true, 
                RbwAnnotUtil.GetRbwDependentParams(Data, NameStrings.Frequency))
            {
                LabelFunc = SoftpanelResources.Methods.ResBw,
                GetFunction = () => _rbw.FormattedValue
            };
            this.AddValue(twa);

            twa = new ComputedValue<string>(Data, kt["XCenterRow1Value"], true, _frequency)
            {
                LabelFunc = SoftpanelResources.Methods.Freq,
                GetFunction = () => _frequency.FormattedValue
            };
            this.AddValue(twa);

            this.AddValue(kt["XCenterPopup1"], new EnumParamValue(_frequencyEnums)
            {
                LabelFunc = SoftpanelResources.Methods.Frequency
            });

            // The manual frequency field is visible only when the frequency range enum is Manual.
            // Because `_frequencyEnums` is passed as the modifier's dependency, the visibility is
            // re-evaluated each time the range changes.
            this.AddValue(kt["XCenterPopup2"], new NumericParamValue(_frequency, null, true)
            {
                LabelFunc = SoftpanelResources.Methods.ManualFrequency,
                Units = UnitTerminations.FrequencyUnits,
                Modifier = new ValueModifier<ParamValue>((pv) =>
                                                              {
                                                                  pv.Visibility =
                                                                      _frequencyEnums.Value ==
                                                                      FrequencyRange.Manual
                                                                          ? VisibilityType.Visible
                                                                          : VisibilityType.Collapsed;
                                                              }, _frequencyEnums)
            });

            this.AddValue(new ComputedValue<string>(Data, kt["XRightRow1Value"], true, _xScalePerDivision, _timeReference, _screenOffset)
            {
                GetFunction = () => _xAxisAnnot.GetTimeAnnotation(GetRightTimeAnnot())
            });
            twa = new ComputedValue<string>(Data, kt["XRightRow2Value"], true, _measTime)
            {
                LabelFunc = SoftpanelResources.Methods.MeasTime,
                GetFunction = () => _xAxisAnnot.GetTimeAnnotation(_measTime.Value)
            };
            this.AddValue(twa);

            this.AddValue(kt["XRightPopup1"], new NumericParamValue(_timeReference, null, true)
            {
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Units = UnitTerminations.TimeUnits
            });
            this.AddValue(kt["XRightPopup2"], new NumericParamValue(_xScalePerDivision, null, true)
            {
                LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                Units = UnitTerminations.TimeUnits
            });
        }

        private void InitDistIndicatorLine()
        {
            // The modifier reruns whenever `_selectedDist` changes. It moves the indicator line to
            // the time that DistListDataHandler reports for the selected disturbance index.
            var distIndicatorLineValue = new LocalDoubleValueEx("NameStrings.DistIndicatorLine")
            {
                Modifier = new ValueModifier<LocalValueEx<double>>((pv) => pv.Value = _meas.DistListDataHandler.GetDistTime(_selectedDist.Value), _selectedDist)
            };
            this.DistIndicatorLineValue = distIndicatorLineValue;
            this.AddValue(this.DistIndicatorLineValue);

            // Whether the indicator line is shown is bound separately to a measurement boolean
            // parameter, independent of where the line sits.
            this.DistIndicatorLineState = new BooleanParamValue(Data.SafeGet<IBooleanParameter>(NameStrings.DistIndicatorLine));
            this.AddValue(this.DistIndicatorLineState);
        }

        private void InitEventHandlers()
        {
            // This value displays nothing. It exists only so that a change of `_selectedDist`
            // invokes OnSelectedDisturbance_ValueChanged.
            this.AddValue(new DependencyValue(Data, "selectedDistValueChanged", true, _selectedDist)
            {
                ChangedAction = OnSelectedDisturbance_ValueChanged
            });
        }

        private void UpdateTrace()
        {
            // With either data array missing or no valid points there is nothing to draw, so every
            // trace is hidden rather than left showing stale data.
            if (_traces[0].Value == null 
                || _traces[1].Value == null 
                || _numOfValidPoints == 0)
            {
                for (int i = 0; i < DanMeasurement.TRACE_NUM; i++)
                {
                    Traces[i].IsVisible = false;
                }
                return;
            }

            // While the measurement runs, the view scrolls so that the newest point stays at the
            // right edge. For example, with 2999 valid points and 1001 on screen the offset is
            // 1998 and the trace is anchored right. With 800 valid points the offset is 0 and the
            // trace is drawn from the left, because the data does not fill the screen yet.
            if (_isStart.Value)
            {
                _screenOffset.Value = Math.Max(0, _numOfValidPoints - _numPointsOnScreen);
 
                DrawTrace(_numOfValidPoints < _numPointsOnScreen);
            }
            else
            {
                // When stopped, the trace is shown from its start, positioned by the
                // reference-time offset `_xRefOffset` instead of following the newest data.
                _screenOffset.Value = 0;

                DrawTrace(true);
            }
        }

        /// <summary>
        /// A left-anchored trace is positioned by `_xRefOffset`. A right-anchored trace is given
        /// the on-screen point count so that its last valid point lands on the right edge.
        /// </summary>
        private void DrawTrace(bool fromLeft)
        {
            for (int i = 0; i < DanMeasurement.TRACE_NUM; i++)
            {
                if (fromLeft)
                {
                    Traces[i].UpdatePartialTraceLatestAnchorLeft(
                        _traces[i].Value,
                        _measTime.Value,
                        _numOfValidPoints,
                        _xRefOffset);
                }
                else
                {
                    Traces[i].UpdatePartialTraceLatestAnchorRight(
                        _traces[i].Value,
                        _measTime.Value,
                        _numPointsOnScreen,
                        _numOfValidPoints,
                        0);
                }
                Traces[i].IsVisible = true;
            }
        }

        private void UpdateLimitLines()
        {
            for (int i = 0; i < DanMeasurement.TRACE_NUM; i++)
            {
                UpdateLimitLine(i);
            }
        }

        private void UpdateLimitLine(int traceIndex)
        {
            // The limit is drawn as a horizontal trace across the whole displayed time span. It
            // goes into slot traceIndex + 6, the same slots that DanColorManager paints red.
            Traces[traceIndex + 6].UpdatePartialTraceLatestAnchorLeft(GetLimitLineArray((float)_limit.Value), GetTimeSpan(), 2, 0); // only 2 points needed 
            Traces[traceIndex + 6].IsVisible = true;
        }

        private void UpdateGraphColorManager()
        {
            // The flag ensures the view's color manager is replaced only once, on the first
            // Refresh, rather than on every update.
            if (_isLimitLineColourChanged)
            {
                return;
            }

            ((DanResultView)this.View).TraceControl.GraphColorManager = new DanColorManager();
            _isLimitLineColourChanged = true;
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new MarkerAdapterEmi(viewData, ScaleType.LogVoltage);
        }
        
        private void ExecuteNextPeak()
        {
            // Next-peak and minimum search act on the currently selected marker through the
            // measurement's marker handler.
            _meas.MarkerDataHandler.MarkerNextLower(_selectedMarkerParameter.Value);
        }

        private void ExecuteMinSearch()
        {
            _meas.MarkerDataHandler.MarkerMin(_selectedMarkerParameter.Value);
        }

        private double GetLeftTimeAnnot()
        {
            // `_measTime` acts as the time per point here. For example, with reference 0 s, offset
            // 1998 and 1 ms per point, the left edge reads 1.998 s.
            return _timeReference.Value + _screenOffset.Value * _measTime.Value;
        }

        private double GetRightTimeAnnot()
        {
            return GetLeftTimeAnnot() + GetTimeSpan();
        }

        private double GetTimeSpan()
        {
            // The graph has 10 horizontal divisions, so 0.1 s/div gives a 1 s span.
            return _xScalePerDivision.Value * 10.0;
        }

        protected override void AddMarkerPeakSearchContextMenuItems()
        {
            _markerPeakSearchContextMenuItems.Add(SoftpanelResources.Methods.NextPeak, ExecuteNextPeak);
            _markerPeakSearchContextMenuItems.Add(SoftpanelResources.Methods.MinimumPeak, ExecuteMinSearch);
        }

        protected override double GetXAxisMin()
        {
            return _timeReference.Value;
        }

        protected override double GetXAxisMax()
        {
            // The axis range uses the reference time alone and ignores `_screenOffset`, whereas
            // the left and right annotations include it.
            return _timeReference.Value + _xScalePerDivision.Value * 10.0;
        }

        protected override void Refresh()
        {
            base.Refresh();

            // Worked example: 3 segments of 1000 acquisition points gives 2999 valid points. At
            // 0.1 s/div and 1 ms per point, 1.0 / 0.001 + 1 = 1001 points fit on screen. A 0.05 s
            // reference gives `_xRefOffset` = 50. Convert.ToInt32 rounds to the nearest integer
            // rather than truncating.
            _numOfValidPoints = _currentSegment[0].Value * _acqPoints.Value - 1;
            _numPointsOnScreen = Convert.ToInt32(_xScalePerDivision.Value * 10.0 / _measTime.Value + 1);
            _xRefOffset = Convert.ToInt32(_timeReference.Value / _measTime.Value);

            // The color manager is swapped in before drawing, so the limit-line slots already
            // carry their colors when traces first appear.
            UpdateGraphColorManager();
            UpdateTrace();
            UpdateLimitLines();

            // Traces is notified after all slots are updated so the bound graph redraws once with
            // the finished state.
            this.NotifyOfPropertyChange(() => Traces);
        }

        protected override void UpdateMarkers()
        {
            base.UpdateMarkers();

            // Each marker that is switched on and is not of type TMKR has its Y value synchronized
            // with its SCPI-side value by the marker handler.
            for (int markerIndex = 0; markerIndex < DanMeasurement.MARKER_NUM; markerIndex++)
            {
                if (_meas.MarkerDataHandler.GetMarkerState(markerIndex) && _meas.MarkerDataHandler.GetMarkerType(markerIndex) != MarkerDepInfos.MarkerType.TMKR)
                {
                    _meas.MarkerDataHandler.SyncYSCPIandValue(markerIndex);
                }
            }
        }

        private void OnSelectedDisturbance_ValueChanged()
        {
            // The X reference is adjusted for a newly selected disturbance only while stopped.
            // While running, the view follows the newest data instead.
            if (!_isStart.Value)
            {
                _meas.DistListDataHandler.AdjustXRef();
            }
        }
    }

    /// <summary>
    /// The palette sets trace slots 6 and 7, which hold the limit lines, to pure red.
    /// </summary>
    class DanColorManager : DefaultColorManager
    {
        public DanColorManager()
        {
            TraceColors[6] = Color.FromRgb(255, 0, 0);
            TraceColors[7] = Color.FromRgb(255, 0, 0);
        }
        
        /// <summary>
        /// The whole palette is handed to the draw engine as it stands; the traces list is not
        /// consulted.
        /// </summary>
        public override void UpdateTraceColors(Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl drawEngine, List<DisplayTrace> traces)
        {
            drawEngine.CDraw.Color = this.TraceColors;
        }
    }
}
