/*
 * Supplies the noise figure measurement bar's shared values: loss compensation and averaging
 * annotations, and USB preamp model and serial entries. When RF input power ranging is
 * unavailable, it also adds internal preamp entries and an attenuation readout based on mechanical
 * attenuation. The constructor caches the averaging parameters for GetAverageHold, which overrides
 * the base averaging text. GetPreampAndPath overrides the base preamp text using the base class's
 * preamp and input-port fields. Block view models later fetch these entries from Values by key, so
 * the key strings here must match theirs.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Instrument;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigMeasBarViewData : MeasBarViewData
    {
        /// <summary>
        /// GetAverageHold reads these four fields each time the averaging text is computed.
        /// </summary>
        private IBooleanParameter _nfigAverageState;
        private IIntParameter _averageNum;
        private IIntParameter _nfigAverageCounter;
        private IBooleanParameter _continuousMode;

        public NfigMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            _nfigAverageState = Data.SafeGet<IBooleanParameter>("Sweep Average State");
            _averageNum = Data.SafeGet<IIntParameter>("Sweep Average Number");
            _nfigAverageCounter = Data.SafeGet<IIntParameter>("Sweep Average Count");
            _continuousMode = Data.SafeGet<IBooleanParameter>("Continuous Mode");
            AddLossCompAnnot();
            AddNfigAverageAnnoation();
            // The internal preamp entries and the mechanical-attenuation readout are set up only
            // on this branch.
            if (!IoUtils.RFInputPowerRangingAvailable)
            {
                AddIntPreamp();

                var atten = Data.SafeGet<IDoubleParameter>("Mechanical Atten");
                // Any attenuation entry already stored under AttenAnnotationKey is removed first.
                // The new computed entry, showing the mechanical attenuator's formatted value,
                // then takes its place under the same key.
                if (Values.ContainsKey(AttenAnnotationKey))
                {
                    Values.Remove(AttenAnnotationKey);
                }
                AttenAnnotation = new ComputedValue<string>(Data, AttenAnnotationKey, true, atten)
                {
                    LabelFunc = SoftpanelResources.Methods.AnnotBar_Atten,
                    GetFunction = () => atten.FormattedValue
                };
                AddValue(AttenAnnotation);
            }
            AddUsbPreampAnnot();
        }

        private void AddUsbPreampAnnot()
        {
            var usbPreampConnect = Data.SafeGet<IBooleanParameter>("External Usb Preamp Connected");
            var usbPAModel = Data.SafeGet<IStringParameter>("USB Ext Preamp Model");
            var usbPASerialNum = Data.SafeGet<IStringParameter>("USB Ext Preamp Serial");

            // Both entries are visible only while an external USB preamp reports as connected.
            // NfigMeasBarBlockFViewModel looks them up by these two keys.
            var usbPAModelAnnot = new ComputedValue<string>(Data, "UsbPAModelAnnot", true, usbPreampConnect, usbPAModel, usbPASerialNum)
            {
                LabelFunc = SoftpanelResources.Methods.UsbPA,
                GetFunction = () => usbPAModel.Value,
                Modifier = new ValueModifier<ComputedValue<string>>((cv) => { cv.IsVisible = usbPreampConnect.Value; }, usbPreampConnect)
            };
            AddValue(usbPAModelAnnot);

            var usbPASNAnnot = new ComputedValue<string>(Data, "UsbPASNAnnot", true, usbPreampConnect, usbPAModel, usbPASerialNum)
            {
                LabelFunc = SoftpanelResources.Methods.UsbPASN,
                GetFunction = () => usbPASerialNum.Value,
                Modifier = new ValueModifier<ComputedValue<string>>((cv) => { cv.IsVisible = usbPreampConnect.Value; }, usbPreampConnect)
            };
            AddValue(usbPASNAnnot);
        }

        private void AddLossCompAnnot()
        {
            // The text comes from GetLossAnnot, which reads both loss modes each time it is
            // called.
            var lossCompCV = new ResultValueEx("LossAnnotation")
            {
                GetFunction = GetLossAnnot
            };
            AddValue(lossCompCV);
        }

        private void AddIntPreamp()
        {
            AddOnOffValue("Internal Preamp", SoftpanelResources.Methods.InternalPreamp);
            AddAutoManualValue("Internal Preamp Auto", SoftpanelResources.Methods.InternalPreampAuto);
        }

        private void AddNfigAverageAnnoation()
        {
            // This is assigned to the base AverageHoldAnnotation property, so its text comes from
            // the GetAverageHold override.
            this.AverageHoldAnnotation = new ResultValueEx("AverageAnnotation");
            this.AverageHoldAnnotation.GetFunction = GetAverageHold;
            AddValue(AverageHoldAnnotation);
        }

        /// <summary>
        /// Returns empty when the base internal preamp field is null. On RFB and USAMPLe inputs the
        /// text is Off. On other inputs, a connected USB preamp gives a combined text chosen by the
        /// internal preamp state; without one, the text is the internal preamp's On or Off.
        /// </summary>
        protected override string GetPreampAndPath()
        {
            string preampAndPath = string.Empty;

            if (_intPreamp != null)
            {
                var inputPort = (SignalInput)_inputPort.Value;
                if (inputPort != SignalInput.RFB && inputPort != SignalInput.USAMPLe)
                {
                    if (_usbPreamp != null && _usbPreamp.Value)
                    {
                        preampAndPath = _intPreamp.Value ? SoftpanelResources.UsbPreampIntPreampAnnot : SoftpanelResources.UsbPreampOnlyAnnot;
                    }
                    else if (_intPreamp != null)
                    {
                        preampAndPath = _intPreamp.Value ? SoftpanelResources.On : SoftpanelResources.Off;

                    }
                    else
                    {
                        preampAndPath = SoftpanelResources.Off;
                    }
                }
                else //RFB and USample
                {
                    preampAndPath = SoftpanelResources.Off;
                }
            }

            return preampAndPath;
        }

        protected override string GetAverageHold()
        {
            string averageAnnotation = string.Empty;

            if (_nfigAverageState.Value == true)
            {
                averageAnnotation = "Averaging: ";
                // The ">" marks that the counter has reached the target in continuous mode. With
                // 10 averages set and a counter of 10, the text is "Averaging: >10/10". With a
                // counter of 3 it is "Averaging: 3/10", and with averaging off it is "Averaging:
                // Off".
                if ((_averageNum.Value <= _nfigAverageCounter.Value) && _continuousMode.Value == true)
                {
                    averageAnnotation += ">";
                }
                averageAnnotation += _nfigAverageCounter.Value + "/" + _averageNum.Value;
            }
            else
            {
                averageAnnotation = "Averaging: Off";
            }

            return averageAnnotation;
        }

        private object GetLossAnnot()
        {
            var lossBeforeMode = Data.SafeGet<IEnumParameter>("Loss Before DUT Mode");
            var lossAfterMode = Data.SafeGet<IEnumParameter>("Loss After DUT Mode");

            // "LOSS" appears when loss before or after the DUT uses any mode other than Off;
            // otherwise the text is empty.
            if((LossCompMode)lossAfterMode.Value != LossCompMode.Off || (LossCompMode)lossBeforeMode.Value != LossCompMode.Off)
            {
                return "LOSS";
            }

            return string.Empty;
        }

    }
}
