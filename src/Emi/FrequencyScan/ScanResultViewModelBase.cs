/*
 * An abstract view model for EMI frequency-scan results. It bounds the graph's x axis by the
 * measurement's start and stop frequency parameters and picks a log or linear graticule from the
 * scale-type parameter. Initialization reads frequency parameters from the view data and builds
 * the meter frequency-line value and its visibility flag. It then creates formatting parameters
 * for the frequency annotations and finally calls the subclass's AddStartStopFreqAnnot. Subclasses
 * produce annotation text through the shared start and stop parameters, which every call
 * overwrites.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using CoordinateType = Xsa.Presentation.Graph.DrawEngineAdapter.CoordinateType;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    public abstract class ScanResultViewModelBase : EmiSpectrumResultViewModelBase
    {
        protected IDoubleParameter _startFreqParameter;
        protected IDoubleParameter _stopFreqParameter;
        protected IFrequencyParameter _startFreqAnnotParameter;
        protected IFrequencyParameter _stopFreqAnnotParameter;
        protected IFrequencyParameter _vbwAnnotParameter;
        protected IFrequencyParameter _rbwAnnotParameter;
        protected IFrequencyParameter _centerFreqUI;

        public NumericParamValue MetersFreqLineValue { get; protected set; }

        public ComputedValue<bool> MetersFreqLineState
        {
            get { return (ComputedValue<bool>)Values["MetersFreqLineState"]; }
        }

        protected override int ActualNumberOfTraces { get { return FreqScanMeasurement.TRACE_NUM; } }

        public ScanResultViewModelBase(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // The class is abstract, so its runtime type never equals this type and this branch
            // never runs; each derived constructor must call Initialize itself.
            if (this.GetType() == typeof(ScanResultViewModelBase))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            _startFreqParameter = Data.SafeGet<IDoubleParameter>("Start Frequency");
            _stopFreqParameter = Data.SafeGet<IDoubleParameter>("Stop Frequency");
            // These fields must be set before InitMeterLines, because MetersFreqLineValue wraps
            // _centerFreqUI.
            _centerFreqUI = Data.SafeGet<IFrequencyParameter>("Center Frequency UI");

            InitMeterLines();
            InitializeAnnotationParameters();
            // This runs last, so an override can rely on every frequency field and annotation
            // parameter already being set.
            AddStartStopFreqAnnot();
        }

        private void InitMeterLines()
        {
            MetersFreqLineValue = new NumericParamValue(_centerFreqUI, null, true);

            AddValue("MeterFreq", MetersFreqLineValue);

            // The computed state is registered only when the bargraph line parameter exists;
            // otherwise the MetersFreqLineState property finds no such entry in Values.
            if (Data.Contains(NameStrings.BargraphFreqLineOn))
            {
                BooleanParameter metersFreqLineState = Data.SafeGet<BooleanParameter>(NameStrings.BargraphFreqLineOn);
                BooleanParameter detectorBarOn = Data.SafeGet<BooleanParameter>(NameStrings.DetecteorBarOn);

                // Both parameters are passed as sources, and the value is their AND: line on with
                // detector bar off yields false.
                AddValue(new ComputedValue<bool>(Data, "MetersFreqLineState", true, metersFreqLineState, detectorBarOn)
                {
                    GetFunction = () => metersFreqLineState.Value && detectorBarOn.Value
                });
            }
        }

        private void InitializeAnnotationParameters()
        {
            _startFreqAnnotParameter = new FrequencyParameter();
            _startFreqAnnotParameter.FormatString = "{0:A4}Hz";
            // The start and stop format strings set here are only initial values, because each
            // annotation call replaces them.
            _startFreqAnnotParameter.Accuracy = AccuracyFactory.Complex(4);

            _stopFreqAnnotParameter = new FrequencyParameter();
            _stopFreqAnnotParameter.FormatString = "{0:A4}Hz";
            _stopFreqAnnotParameter.Accuracy = AccuracyFactory.Complex(4);

            _vbwAnnotParameter = new FrequencyParameter();
            _vbwAnnotParameter.FormatString = "{0:A2}Hz";
            _vbwAnnotParameter.Accuracy = AccuracyFactory.Complex(4);

            _rbwAnnotParameter = new FrequencyParameter();
            _rbwAnnotParameter.FormatString = "{0:A2}Hz";
            _rbwAnnotParameter.Accuracy = AccuracyFactory.Complex(4);
        }

        protected string GetLeftFrequencyAnnotation(double startFrequency, double span)
        {
            _startFreqAnnotParameter.Value = startFrequency;
            // Value and format string are both overwritten on every call, so the returned text
            // depends only on the latest frequency and span.
            _startFreqAnnotParameter.FormatString = Agilent.SA.GPSA.GpsaGraphUtils.GetFrequencyFormatString(startFrequency, span);
            return _startFreqAnnotParameter.FormattedValue;
        }

        protected string GetRightFrequencyAnnotation(double stopFrequency, double span)
        {
            _stopFreqAnnotParameter.Value = stopFrequency;
            _stopFreqAnnotParameter.FormatString = Agilent.SA.GPSA.GpsaGraphUtils.GetFrequencyFormatString(stopFrequency, span);
            return _stopFreqAnnotParameter.FormattedValue;
        }

        protected override double GetXAxisMax()
        {
            // The axis limits come from the live stop and start parameters rather than from trace
            // data.
            return _stopFreqParameter.Value;
        }

        protected override double GetXAxisMin()
        {
            return _startFreqParameter.Value;
        }

        protected abstract void AddStartStopFreqAnnot();

        protected override CoordinateType GetXCoordinateType()
        {
            IEnumParameter scaleTypeParameter = Data.SafeGet<IEnumParameter>(EMINameStrings.ScaleType);

            // Only Log selects the log graticule, and any other scale value falls through to
            // linear. The marker adapter's scale is set to match as a side effect, while the data
            // stays linear in both cases.
            if (scaleTypeParameter.Value.Equals(ScaleTypeEnum.Log))
            {
                MarkerAdapter.XScaleType = ScaleType.Log;
                return CoordinateType.LogGraticuleLinearData;
            }
            else
            {
                MarkerAdapter.XScaleType = ScaleType.Linear;
                return CoordinateType.LinearGraticuleLinearData;
            }
        }
    }
}
