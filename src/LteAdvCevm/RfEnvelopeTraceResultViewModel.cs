/*
 * Draws the RF envelope trace of the CEVM measurement. The values it shows and the axis limits
 * come from measurement parameters: trigger delay, sample interval, number of samples, the
 * selected component carrier and the detected peak burst power. Initialize fetches these
 * parameters and registers the annotation values. Refresh then copies the "TraceMagSqr" list into
 * the one display trace, holding the data lock while it does so. The Y-axis overrides keep the top
 * of the axis in whole 10 dB steps and only move it on a large change, and the bottom sits a fixed
 * 100 below the top.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;
using DataObject = Keysight.SA.Data.DataObject;

namespace Xsa.Presentation.LteAdvCevm
{
    [View(typeof(RfEnvelopeTraceResultView))]
    public class RfEnvelopeTraceResultViewModel : GeneralTraceResultViewModel
    {
        private IEnumParameter _selectedCC;
        private IIntParameter _numOfSamples;
        private ITimeParameter _sampleInterval;
        private IDoubleParameter _MaxRfEnvPower;
        private IDoubleParameter _TriggerDelayResult;
        private XAxisTimeAnnotation _XAxisAnnot;

        /// <summary>
        /// This field holds the last Y-axis top chosen by GetYAxisMax and starts at -100.
        /// GetYAxisMin puts the bottom of the axis 100 below this value.
        /// </summary>
        private double _oldRange = -100;
        public RfEnvelopeTraceResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
                        : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            MarkerAdapter = null;
            // Subclasses skip this Initialize call, which lets them call Initialize(ValuesInfo)
            // themselves with their own key map.
            if (GetType() == typeof(RfEnvelopeTraceResultViewModel))
            {
                this.Initialize(this.ValuesInfo);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            _selectedCC = this.Data.SafeGet<IEnumParameter>("CevmSelectedComponentCarrier");
            _numOfSamples = this.Data.SafeGet<IIntParameter>("ActualNumOfSamples");
            _sampleInterval = this.Data.SafeGet<ITimeParameter>("ActualSampleInterval");
            _MaxRfEnvPower = this.Data.SafeGet<IDoubleParameter>("MaxRfEnvPower");

            // One trace with index 0 is created here, and UpdateTraces and the X/Y overrides all
            // rely on Traces[0].
            this.Traces.Add((new DisplayTrace(0)));
            this.Name.GetFunction = () => { return SoftpanelResources.RfEnvelope; };
            this.WindowTitle.LabelFunc = () => { return this.GetWindowTitle(SoftpanelResources.Methods.RfEnvelope); };

            var keyMap = info.KeyMap;

            var refTerm = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            var secTerm = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

            _XAxisAnnot = new XAxisTimeAnnotation(3);
            // _TriggerDelayResult is assigned only inside this branch, but XRightRow1Value and
            // both X-axis overrides read it. The key map therefore has to contain "XScaleRef", and
            // InitValuesInfo always adds it.
            if (keyMap.ContainsKey("XScaleRef"))
            {
                _TriggerDelayResult = this.Data.SafeGet<IDoubleParameter>(keyMap["XScaleRef"]);
                var xScaleRef = new NumericParamValue(_TriggerDelayResult);
                xScaleRef.LabelFunc = SoftpanelResources.Methods.RefValue;
                xScaleRef.Units = UnitTerminations.TimeUnits;
                this.AddValue(xScaleRef);

                this.AddValue(new ComputedValue<string>(this.Data, "XLeftRow1Value", keyMap, _TriggerDelayResult)
                {
                    GetFunction = () => { return _XAxisAnnot.GetTimeAnnotation(_TriggerDelayResult.Value); }
                });
            }
            if (keyMap.ContainsKey("XLeftRow2Value"))
            {
                Func<string> caption = SoftpanelResources.Methods.DigitalIFBw;
                // A caption supplied in the ValuesInfo replaces the default digital IF bandwidth
                // label.
                if (info.LabelFuncs.ContainsKey("XLeftRow2Value"))
                {
                    caption = info.LabelFuncs["XLeftRow2Value"];
                }
                this.AddValue(new NumericParamValue(this.Data, "XLeftRow2Value", keyMap)
                {
                    LabelFunc = caption,
                    Units = refTerm
                });
            }
            if (keyMap.ContainsKey("XCenterRow1Value"))
            {
                // The center annotation and the center popup are both bound to the same
                // selected-component-carrier parameter.
                this.AddValue("XCenterRow1Value", new EnumParamValue(_selectedCC)
                { LabelFunc = SoftpanelResources.Methods.SelectedComponentCarrier });

                this.AddValue("XCenterRow2Value", new NumericParamValue(_numOfSamples));

            }
            if (keyMap.ContainsKey("XCenterPopup1"))
            {
                this.AddValue("XCenterPopup1", new EnumParamValue(_selectedCC)
                { LabelFunc = SoftpanelResources.Methods.SelectedComponentCarrier });
            }

            // The right label shows the time of the last sample: delay + interval × (samples − 1).
            // For example, a delay of 0, an interval of 10 µs and 1000 samples give 9.99 ms.
            this.AddValue(new ComputedValue<string>(this.Data, "XRightRow1Value", true, _numOfSamples, _sampleInterval, _TriggerDelayResult)
            {
                GetFunction = () =>
                {
                    double interval = _sampleInterval.Value;
                    double lastSample = _TriggerDelayResult.Value + (interval * (_numOfSamples.Value - 1));
                    return _XAxisAnnot.GetTimeAnnotation(lastSample);
                }
            });

            this.AddValue(new ComputedValue<string>(this.Data, "XRightRow2_2Value", true, _sampleInterval)
            {
                GetFunction = () =>
                {
                    double interval = _sampleInterval.Value;
                    // The sample interval is shown with an "@" in front, for example "@10 µs".
                    return "@" + _XAxisAnnot.GetTimeAnnotation(interval);
                }
            });
        }

        protected static ValuesInfo InitValuesInfo()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("XScaleRef", "TriggerDelayResult");
            valuesInfo.KeyMap.Add("XLeftRow2Value", "ActualIFBW");
            valuesInfo.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.DigitalIFBw);
            valuesInfo.KeyMap.Add("XCenterRow1Value", "CevmSelectedComponentCarrier");
            valuesInfo.KeyMap.Add("XCenterPopup1", "CevmSelectedComponentCarrier");

            return valuesInfo;
        }
        protected override void Refresh()
        {
            // base.Refresh and the trace update both run under DataObject.SyncRoot, so both read
            // the data while the lock is held.
            lock (DataObject.SyncRoot)
            {
                base.Refresh();
                this.UpdateTraces();
            }
        }

        private void UpdateTraces()
        {
            SAListParameter<float> traceParam = this.Data.SafeGet<SAListParameter<float>>("TraceMagSqr");
            double triggerDelayResult = this.Data.SafeGet<ITimeParameter>("ActualSampleInterval").Value;

            // With fewer than two points the method returns early and Traces[0] keeps whatever it
            // held before.
            if (traceParam.Value.Length < 2)
            {
                return;
            }

            // The value read from "ActualSampleInterval" above is passed as the third argument to
            // Update, and the whole list length is drawn starting at index 0.
            this.Traces[0].Update(traceParam.Value, 0, triggerDelayResult, traceParam.Value.Length);
            this.Traces[0].IsVisible = true;
            this.NotifyOfPropertyChange(() => this.Traces);
        }

        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            SAListParameter<float> traceParam = this.Data.SafeGet<SAListParameter<float>>("TraceMagSqr");
            int length = traceParam.Value.Length;
            var newMax = -999.0;
            var ret = 0.0;
            // -999 is the marker for "no peak found". It stays in place when the trace is empty,
            // and in that case the axis top is not recalculated.
            if (length > 0)
            {
                newMax = Data.SafeGetValue<double>("DetectedPeakPowerLevelRFBurstRel");
            }
            if (newMax != -999.0)
            {
                var scale = this.Data.SafeGet<IDoubleParameter>("MaxRfEnvPower");
                // The detected peak is written back into the "MaxRfEnvPower" parameter each time
                // this method gets a peak.
                scale.Value = newMax;
                // The top is rounded up to a multiple of 10 dB, with 10 dB of headroom added. For
                // example, a peak of -23.4 gives ceil(-2.34) × 10 + 10 = -20 + 10 = -10.
                var topY = Math.Ceiling(newMax / 10.0) * 10.0 + 10.0;
                var rangeChangeDelta = Math.Abs(newMax - _oldRange);
                // The axis moves up whenever the peak goes above the stored top. It moves down
                // only when the peak is at least 20 dB away from the stored top. For example, with
                // the top at -10, a peak of -25 leaves it alone, but a peak of -35 resets it to
                // -20.
                if (newMax > _oldRange || rangeChangeDelta >= 20.0)
                {
                    ret = topY;
                    _oldRange = topY;
                }
            }
            return ret;
        }

        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            return _oldRange - 100.0;
        }

        protected override double GetXAxisMax()
        {
            double pts = _numOfSamples.Value;
            double refValue = _TriggerDelayResult.Value;
            double sampleInt = _sampleInterval.Value;

            // The right edge is the time of the last sample. For example, a delay of 0, an
            // interval of 1 µs and 1001 points give 1 ms.
            var right = refValue + (sampleInt * (pts - 1));
            // With one sample or a zero interval the range would have zero width, so 1 is added to
            // the right edge to keep the axis drawable.
            if (right == refValue)
                right = refValue + 1;

            return right;
        }

        protected override double GetXAxisMin()
        {
            return _TriggerDelayResult.Value;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Relative;
        }
    }
}
