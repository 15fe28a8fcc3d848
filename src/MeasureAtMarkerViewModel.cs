/*
 * Backs a measure-at-marker result grid by registering localized static labels and computed result
 * values. Each value has a getter that reads named parameters from the measurement's Data when
 * called and formats them as text. Three detectors share indices 0 to 2 across the type, value,
 * delta and dwell-time getters. An amplitude of -999 and a marker frequency of 0 are treated as no
 * result and shown as "---". The RBW getter depends on the exact measurement type. Detector values
 * gain the LISN phase and PE settings unless the LISN type is 50 ohm.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using IN = Agilent.SA.Measurements.IFMonitorSpectrum.NameStrings;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(MeasureAtMarkerView))]
    public class MeasureAtMarkerViewModel : ResultViewModelEx
    {
        /// <summary>
        /// This field is set in Initialize and read by GetRbwX, so the RBW getter must not run
        /// before Initialize.
        /// </summary>
        private IMeasurementEx _meas;

        public MeasureAtMarkerViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check runs Initialize only for this class itself. For a derived type
            // the constructor skips it, so that type has to call Initialize itself.
            if (GetType() == typeof(MeasureAtMarkerViewModel))
                Initialize();
        }

        /// <summary>
        /// This method hides the base Initialize rather than overriding it. base.Initialize runs
        /// before Measurement is cast and values are registered. The cast throws if Measurement is
        /// not an IMeasurementEx.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();
            _meas = (IMeasurementEx)this.Measurement;
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.MeasureAtMarkerSingle);

            // This is for static labels in grid. 
            Name.GetFunction = SoftpanelResources.Methods.MeasureAtMarkerSingle;


            // Each static label gets a key and a localized label function and is added with
            // AddValue.
            LocalStringValue Freq_Label = new LocalStringValue("FrequencyLabel");
            Freq_Label.LabelFunc = SoftpanelResources.Methods.Frequency;
            AddValue(Freq_Label);

            LocalStringValue Rbw_Label = new LocalStringValue("RbwLabel");
            Rbw_Label.LabelFunc = SoftpanelResources.Methods.RBW;
            AddValue(Rbw_Label);

            LocalStringValue Det1_Label = new LocalStringValue("Detector1Label");
            Det1_Label.LabelFunc = SoftpanelResources.Methods.Detector1;
            AddValue(Det1_Label);

            LocalStringValue Det2_Label = new LocalStringValue("Detector2Label");
            Det2_Label.LabelFunc = SoftpanelResources.Methods.Detector2;
            AddValue(Det2_Label);

            LocalStringValue Det3_Label = new LocalStringValue("Detector3Label");
            Det3_Label.LabelFunc = SoftpanelResources.Methods.Detector3;
            AddValue(Det3_Label);

            // Each result key is paired with a getter lambda, so its text is rebuilt from the
            // current Data each time it is read rather than captured now. The arguments 0, 1 and 2
            // below select detectors one, two and three.
            ResultValueEx MAM_Freq = new ResultValueEx("Frequency");
            MAM_Freq.GetFunction = () => GetMeasAtMarkerFreq();
            AddValue(MAM_Freq);

            ResultValueEx MAM_Rbw = new ResultValueEx("Rbw");
            MAM_Rbw.GetFunction = () => GetRbwX();
            AddValue(MAM_Rbw);

            ResultValueEx MAM_Det1Type = new ResultValueEx("MamDetector1Type");
            MAM_Det1Type.GetFunction = () => GetMamDetectorType(0);
            AddValue(MAM_Det1Type);

            ResultValueEx MAM_Det2Type = new ResultValueEx("MamDetector2Type");
            MAM_Det2Type.GetFunction = () => GetMamDetectorType(1);
            AddValue(MAM_Det2Type);

            ResultValueEx MAM_Det3Type = new ResultValueEx("MamDetector3Type");
            MAM_Det3Type.GetFunction = () => GetMamDetectorType(2);
            AddValue(MAM_Det3Type);

            ResultValueEx MAM_Det1Value = new ResultValueEx("MamDetector1Value");
            MAM_Det1Value.GetFunction = () => GetMamDetectorValue(0);
            AddValue(MAM_Det1Value);

            ResultValueEx MAM_Det2Value = new ResultValueEx("MamDetector2Value");
            MAM_Det2Value.GetFunction = () => GetMamDetectorValue(1);
            AddValue(MAM_Det2Value);

            ResultValueEx MAM_Det3Value = new ResultValueEx("MamDetector3Value");
            MAM_Det3Value.GetFunction = () => GetMamDetectorValue(2);
            AddValue(MAM_Det3Value);

            ResultValueEx MAM_DetDeltaValue1 = new ResultValueEx("MamDeltaDetector1Value");
            MAM_DetDeltaValue1.GetFunction = () => GetMamDeltaDetectorValue(0);
            AddValue(MAM_DetDeltaValue1);

            ResultValueEx MAM_DetDeltaValue2 = new ResultValueEx("MamDeltaDetector2Value");
            MAM_DetDeltaValue2.GetFunction = () => GetMamDeltaDetectorValue(1);
            AddValue(MAM_DetDeltaValue2);

            ResultValueEx MAM_DetDeltaValue3 = new ResultValueEx("MamDeltaDetector3Value");
            MAM_DetDeltaValue3.GetFunction = () => GetMamDeltaDetectorValue(2);
            AddValue(MAM_DetDeltaValue3);

            ResultValueEx MAM_DetDwell1Time = new ResultValueEx("MamDetector1DwellTime");
            MAM_DetDwell1Time.GetFunction = () => GetMamDetectorDwellTime(0);
            AddValue(MAM_DetDwell1Time);

            ResultValueEx MAM_DetDwell2Time = new ResultValueEx("MamDetector2DwellTime");
            MAM_DetDwell2Time.GetFunction = () => GetMamDetectorDwellTime(1);
            AddValue(MAM_DetDwell2Time);

            ResultValueEx MAM_DetDwell3Time = new ResultValueEx("MamDetector3DwellTime");
            MAM_DetDwell3Time.GetFunction = () => GetMamDetectorDwellTime(2);
            AddValue(MAM_DetDwell3Time);
        }

        /// <summary>
        /// A stored frequency of exactly 0 means no marker frequency and shows "---". Any other
        /// value uses the parameter's own ToString.
        /// </summary>
        private string GetMeasAtMarkerFreq()
        {
            IFrequencyParameter mamFreq = Data.SafeGet<IFrequencyParameter>("MAMFrequency");
            if (mamFreq.Value == 0)
            {
                return "---";
            }
            else
            {
                return mamFreq.ToString();
            }
        }

        /// <summary>
        /// rbw starts as "---" and keeps that value when the marker frequency is 0 or the
        /// measurement is neither of the two handled types.
        /// </summary>
        private string GetRbwX()
        {
            string rbw = "---";

            IFrequencyParameter mamFreq = Data.SafeGet<IFrequencyParameter>("MAMFrequency");
            if (mamFreq.Value != 0.0)
            {

                // GetType() equality matches only these exact classes, not subclasses. A frequency
                // scan asks its measure-at-marker marker for the RBW at the marker frequency,
                // while a monitor spectrum shows its IF RBW parameter instead.
                if (_meas.GetType() == typeof(Agilent.SA.Measurements.FrequencyScan.FreqScanMeasurement))
                {
                    Agilent.SA.Measurements.FrequencyScan.FreqScanMeasurement fsm = (Agilent.SA.Measurements.FrequencyScan.FreqScanMeasurement)_meas;
                    rbw = fsm.MAMarker.GetMarkerFrequencyMAMRBW(mamFreq.Value).ToString();
                }
                else if (_meas.GetType() == typeof(Agilent.SA.Measurements.IFMonitorSpectrum.MonitorSpectrumMeasurement))
                {
                    IFrequencyParameter ifRbw = Data.SafeGet<IFrequencyParameter>(IN.IFRBW);
                    rbw = ifRbw.ToString();
                }
            }
            return rbw;
        }

        /// <summary>
        /// Joins the MAM phase and PE enum values with a "|" separator; GetMamDetectorValue appends
        /// the result after a detector value.
        /// </summary>
        private string GetLisnControlSetting()
        {
            IEnumParameter mamPhase = Data.SafeGet<IEnumParameter>("MAM Phase");
            IEnumParameter mamPE = Data.SafeGet<IEnumParameter>("MAM PE");

            string lisnControlValue = mamPhase.Value.ToString() + "|" + mamPE.Value.ToString();

            return lisnControlValue;
        }

        /// <summary>
        /// Returns the text of the enum value at index detectorNum of the MAMDetector array.
        /// </summary>
        private string GetMamDetectorType(int detectorNum)
        {
            IEnumParameterArray mamDetectorArray = Data.SafeGet<IEnumParameterArray>("MAMDetector");
            string mamDetectorType = mamDetectorArray[detectorNum].Value.ToString();
            return mamDetectorType;
        }

        /// <summary>
        /// The -999 check comes first and shows "---". Otherwise a 50 ohm LISN gives just the
        /// formatted amplitude, and any other LISN type appends a space and the phase|PE text from
        /// GetLisnControlSetting.
        /// </summary>
        private string GetMamDetectorValue(int detectorNum)
        {
            IAmplitudeParameterArray mamDetectorValueArray = Data.SafeGet<IAmplitudeParameterArray>("MAMDetValue");
            IEnumParameter lisnType = Data.SafeGet<IEnumParameter>("LISNType");

            if (mamDetectorValueArray[detectorNum].Value == -999)
            {
                return "---";
            }
            else if ((LISNType)lisnType.Value == LISNType._50OHM)
            {
                return mamDetectorValueArray[detectorNum].FormattedValue;
            }
            else
            {
                return mamDetectorValueArray[detectorNum].FormattedValue + " " + GetLisnControlSetting();
            }
        }

        /// <summary>
        /// The text always starts with the localized LL() text, then the detector's entry from
        /// Signal List Det LLine, then " Δ  ". If either the detector value or its delta is -999,
        /// "---" follows that prefix; otherwise the formatted delta does.
        /// </summary>
        private string GetMamDeltaDetectorValue(int detectorNum)
        {
            IAmplitudeParameterArray mamDetectorValueArray = Data.SafeGet<IAmplitudeParameterArray>("MAMDetValue");
            IRelativeAmplitudeParameterArray mamDetectorDeltaValue = Data.SafeGet<IRelativeAmplitudeParameterArray>("MAM Detector Delta");
            IIntParameterArray mamDetectorLineArray = Data.SafeGet<IIntParameterArray>("Signal List Det LLine");
            string lineMeasValue = SoftpanelResources.Methods.LL() + mamDetectorLineArray[detectorNum] + " Δ  ";

            if (mamDetectorValueArray[detectorNum].Value == -999 ||
                mamDetectorDeltaValue[detectorNum].Value == -999)
            {
                return lineMeasValue + "---";
            }
            else
            {
                return lineMeasValue + mamDetectorDeltaValue[detectorNum].FormattedValue;
            }
        }

        /// <summary>
        /// The dwell time is replaced by "---" whenever the same detector's amplitude is -999, even
        /// though the dwell array itself is not checked. The localized DwellTime label and a space
        /// always lead the text.
        /// </summary>
        private string GetMamDetectorDwellTime(int numDet)
        {
            string dwellTime = SoftpanelResources.Methods.DwellTime + " ";

            ITimeParameterArray mamDetDwell = Data.SafeGet<ITimeParameterArray>("MAMDetDwell");
            IAmplitudeParameterArray mamDetectorValueArray = Data.SafeGet<IAmplitudeParameterArray>("MAMDetValue");

            if (mamDetectorValueArray[numDet].Value == -999)
            {
                return dwellTime + "---";
            }
            else
            {
                return dwellTime + mamDetDwell[numDet].FormattedValue;
            }
        }
    }
}
