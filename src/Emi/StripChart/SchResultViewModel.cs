/*
 * Drives the strip chart's time-domain result graph. Initialize resolves the measurement
 * parameters once and registers the axis annotations. Each Refresh then recomputes the window of
 * samples shown for each meter trace, along with its limit line. The x axis ends at the time
 * reference and spans ten divisions to the left of it. Marker search and marker refresh go through
 * the measurement's marker handler.
 */
using System;
using Agilent.SA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.StripChart;
using Agilent.SA.Types;
using NameStrings = Agilent.SA.Measurements.StripChart.NameStrings;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.StripChart
{
    [ViewAttribute(typeof(SchResultView))]
    public class SchResultViewModel : EmiTimeDomainResultViewModel
    {
        /// <summary>
        /// Holds the measurement cast to its strip chart type, which exposes the marker handler
        /// used by the search commands and by UpdateMarkers.
        /// </summary>
        private StripChartMeasurement _meas;
        private XAxisTimeAnnotation _xAxisAnnot;
        private ITimeParameter _timeReference;
        private ITimeParameter _xScalePerDivision;
        private ITimeParameter _measTime;

        private IEnumParameter _preampBand;
        private IBooleanParameter _preampState;
        private IRelativeAmplitudeParameter _mechAtten;

        private SAListParameterArray<float> _traces;
        private IIntParameter _acqPoints;
        private IIntParameterArray _currentSegment;
        /// <summary>
        /// Number of samples that fit the ten visible divisions. UpdateTrace recomputes it on every
        /// refresh.
        /// </summary>
        private int _numPointsOnScreen;
        /// <summary>
        /// Time reference expressed in samples. UpdateTrace passes it as the right-anchor offset of
        /// each trace.
        /// </summary>
        private int _xRefOffset;

        private IBooleanParameterArray _meterState;
        private IBooleanParameterArray _meterLimitState;
        private IAmplitudeParameterArray _meterAmplitude;

        public SchResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // Runs Initialize only when this exact class is constructed, so a subclass can finish
            // its own construction before calling Initialize itself.
            if (GetType() == typeof(SchResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // A direct cast, so a measurement of any other type throws InvalidCastException here.
            _meas = (StripChartMeasurement)Measurement;

            // Parameters must be resolved before the annotations are built, because those
            // annotations capture the parameter fields.
            InitializeDataObjects();
            InitializeAnnotations();

            // Marker trace numbers are passed through unchanged.
            MarkerAdapter.TraceNumberConverter = (int n) => n;
        }

        private void InitializeDataObjects()
        {
            _acqPoints = Data.SafeGet<IIntParameter>(NameStrings.AcqPoints);
            _currentSegment = Data.SafeGet<IIntParameterArray>(NameStrings.CurrentSegment);
            _traces = Data.SafeGet<SAListParameterArray<float>>(NameStrings.DataTrace);

            _xAxisAnnot = new XAxisTimeAnnotation(3);

            _timeReference = Data.SafeGet<ITimeParameter>(NameStrings.XRefLevel);
            _xScalePerDivision = Data.SafeGet<ITimeParameter>(NameStrings.XScalePerDiv);
            _measTime = Data.SafeGet<ITimeParameter>(Names.MeasTime);

            _mechAtten = Data.SafeGet<IRelativeAmplitudeParameter>("Mechanical Atten");
            _preampBand = Data.SafeGet<IEnumParameter>("Internal Preamp Band");
            _preampState = Data.SafeGet<IBooleanParameter>("Internal Preamp");
            _meterState = Data.SafeGet<IBooleanParameterArray>(Names.BargraphState);
            _meterLimitState = Data.SafeGet<IBooleanParameterArray>(Names.BargraphLimitDisplay);

            _meterAmplitude = Data.SafeGet<IAmplitudeParameterArray>(Names.BargraphLimitAmplitude);
        }

        private void InitializeAnnotations()
        {
            var map = this.ValuesInfo.KeyMap;

            AddValue(new NumericParamValue(_timeReference)
            {
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Units = UnitTerminations.TimeUnits
            });

            // The left label depends on both scale and reference, so it is listed against both
            // parameters. For example, 1 s/div with a 2 s reference gives a label for -8 s.
            AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", true, _xScalePerDivision, _timeReference)
            {
                GetFunction = () => _xAxisAnnot.GetTimeAnnotation(GetXAxisMin())
            });

            AddValue(new ComputedValue<string>(Data, "XRightRow1Value", true, _timeReference)
            {
                GetFunction = () => _xAxisAnnot.GetTimeAnnotation(_timeReference.Value)
            });

            AddValue("XRightPopup1", new NumericParamValue(_timeReference)
            {
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Units = UnitTerminations.TimeUnits,
            });

            AddValue("XRightPopup2", new NumericParamValue(_xScalePerDivision)
            {
                LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                Units = UnitTerminations.TimeUnits,
            });

            LocalDoubleValue height = new LocalDoubleValue("Height");
            // The annotation area is taller on 4U displays.
            height.Value = DisplayUtil.Is4U() ? 59 : 50.5;

            AddValue(height);
        }

        private void ExecuteNextPeak()
        {
            _meas.MarkerDataHandler.MarkerNextLower(_selectedMarkerParameter.Value);
        }

        private void ExecuteMinSearch()
        {
            _meas.MarkerDataHandler.MarkerMin(_selectedMarkerParameter.Value);
        }

        private void UpdateTrace()
        {
            // For example, 1 s/div and a 0.1 s measurement time give 1*10/0.1+1 = 101 points, and
            // a 2 s reference gives an offset of 20. A zero measurement time makes the division
            // infinite, which Convert.ToInt32 rejects with an OverflowException.
            _numPointsOnScreen = Convert.ToInt32(_xScalePerDivision.Value * 10 / _measTime.Value + 1);
            _xRefOffset = Convert.ToInt32(_timeReference.Value / _measTime.Value);

            for (int i = 0; i < StripChartMeasurement.TRACE_NUM; i++)
            {
                if (_meterState[i].Value)
                {
                    // The newest data ends after the current segment's full set of acquisition
                    // points. For example, segment 3 with 100 points per segment gives 300 points,
                    // so the last index is 299.
                    var latestSegPointsCount = _currentSegment[i].Value * _acqPoints.Value;
                    var latestSegEndIdx = latestSegPointsCount - 1;
                    Traces[i].UpdatePartialTraceLatestAnchorRight(_traces[i].Value, _measTime.Value,
                        _numPointsOnScreen, latestSegEndIdx, _xRefOffset);

                    Traces[i].IsVisible = true;
                }
                else
                {
                    Traces[i].IsVisible = false;
                }

                // Runs for every meter, enabled or not, so a disabled meter's limit line is hidden
                // along with its trace.
                UpdateLimitLine(i);
            }

            NotifyOfPropertyChange(() => Traces);
        }   // UpdateTrace()

        private void UpdateLimitLine(int traceIndex)
        {
            if (_meterState[traceIndex].Value && _meterLimitState[traceIndex].Value)
            {
                // Limit lines live six slots after their meter traces: meter 0 draws into
                // Traces[6], and so on. Each line is anchored left across the full visible time
                // span.
                Traces[traceIndex + 6].UpdatePartialTraceLatestAnchorLeft(
                    GetLimitLineArray((float)_meterAmplitude[traceIndex].Value), GetTimeSpan(), 2, 0);
                Traces[traceIndex + 6].IsVisible = true;
            }
            else
            {
                Traces[traceIndex + 6].IsVisible = false;
            }
        }

        private double GetTimeSpan()
        {
            // The visible width is ten divisions, so 0.5 s/div covers 5 s.
            return _xScalePerDivision.Value * 10;
        }

        protected override void AddMarkerPeakSearchContextMenuItems()
        {
            _markerPeakSearchContextMenuItems.Add(SoftpanelResources.Methods.NextPeak, this.ExecuteNextPeak);

            _markerPeakSearchContextMenuItems.Add(SoftpanelResources.Methods.MinimumPeak, this.ExecuteMinSearch);
        }

        protected override double GetXAxisMax()
        {
            return _timeReference.Value;
        }

        protected override double GetXAxisMin()
        {
            // The axis is the ten-division span ending at the reference. For example, 1 s/div with
            // a 2 s reference gives -(10 - 2) = -8, so the axis runs from -8 s to 2 s.
            return -(_xScalePerDivision.Value * 10 - _timeReference.Value);
        }

        protected override double GetYAxisMin()
        {
            return base.GetYAxisMin();
        }

        protected override double GetYAxisMax()
        {
            return base.GetYAxisMax();
        }

        protected override void Refresh()
        {
            base.Refresh();
            // The base refresh runs first, and the traces are then rebuilt from the current
            // parameter values.
            this.UpdateTrace();
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new MarkerAdapterEmi(viewData, ScaleType.Log);
        }

        protected override void UpdateMarkers()
        {
            base.UpdateMarkers();

            for (int i = 0; i < StripChartMeasurement.MARKER_NUM; i++)
            {
                // Syncs the Y value only for active markers that are not delta pairs.
                if ((_meas.MarkerDataHandler.GetMarkerState(i)) && (_meas.MarkerDataHandler.GetMarkerType(i) != MarkerDepInfos.MarkerType.DELTA_PAIR))
                {
                    _meas.MarkerDataHandler.SyncYSCPIandValue(i);
                }
            }
        }

        public LocalDoubleValue Height
        {
            // Reads the value registered under "Height" in InitializeAnnotations. The cast fails
            // if that entry holds another type.
            get { return (LocalDoubleValue)Values["Height"]; }
        }
    }
}
