/*
 * Assembles the WLAN EVM measurement's settings panels by building each panel's view data from a
 * ValuesInfo. That ValuesInfo maps generic keys to measurement parameter names, hides or excludes
 * items, supplies enum lists, and sets read-only rules. Initialize creates the panels in a fixed
 * order. Bandwidth is built before meas setup because AddMeasSetupViewData merges the BandWidth
 * view data into its own. Sweep and measurement-bar keys are redirected to EVM-specific X-scale,
 * frequency-segment, and gain parameters.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System.Collections.Generic;
using Xsa.Presentation.Common.Util;
using Xsa.Presentation.Utils;
using Keysight.XFramework;

namespace Xsa.Presentation.WlanEvm
{
    public class WlanEvmViewData : MeasurementViewDataEx
    {
        public WlanEvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // The base Initialize runs first, then the panels are added. AddBwViewData must stay
            // ahead of AddMeasSetupViewData, which reads BandWidth.
            base.Initialize();
            //amplitude
            this.AddAmplitudeViewData();

            //frequency
            this.AddFrequencyViewData();

            //bw
            this.AddBwViewData();

            //sweep
            this.AddSweepViewData();

            //trigger
            this.AddTriggerViewData();

            //meas setup
            this.AddMeasSetupViewData();

            //input/output
            this.AddInputOutputViewData();

            //trace
            this.AddTraceViewData();

            //display
            this.AddDisplayViewData();

            //meas bar
            this.AddMeasBarViewData();
        }
        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            ValuesInfo info = new ValuesInfo();
            // The external gain value is always shown read-only in this panel.
            info.ReadOnlyState.Add("ExtGainDb", true);

            IEnumParameter radioStd = base.Data.SafeGet<IEnumParameter>("WLANRadioStd");
            IEnumParameter dataSource = base.Data["DataSource"] as IEnumParameter;
            ValueModifier<ActionValue> valueModifier = new ValueModifier<ActionValue>((av) =>
            {
                // The copy-to-capture-buffer action is read-only whenever IsTwo80 holds for the
                // radio standard. Otherwise it is read-only only when the data source equals enum
                // value 1.
                if (Utilities.IsTwo80(radioStd))
                {
                    av.IsReadOnly = true;
                    return;
                }
                av.IsReadOnly = (DataSourceSoapp)dataSource.Value == (DataSourceSoapp)1;
                return;
            }
            , radioStd, dataSource);
            info.MiscItems.Add("CopyToCaptureBuffer", valueModifier);
            base.InputOutput = new InputOutputViewData(base.Measurement, info, base.ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo amplInfo = new ValuesInfo();
            // These four mappings point the generic Y-scale keys at the magnitude-error
            // parameters. AddDefaultKeyMap then fills in the remaining amplitude keys.
            amplInfo.KeyMap.Add("ReferenceLevel", NameStrings.YScaleRefMagErr);
            amplInfo.KeyMap.Add("ScalePerDivision", NameStrings.YScaleDivMagErr);
            amplInfo.KeyMap.Add("YRefPosition", NameStrings.YScaleRefPosMagErr);
            amplInfo.KeyMap.Add("YAutoScaling", NameStrings.YScaleAutoMagErr);
            AmplitudePanelUtils.AddDefaultKeyMap(amplInfo, base.Measurement.DataDictionary, true);
            List<object> yRefPositionEntries = AmplitudePanelUtils.ConstructYRefPositionEntries();
            amplInfo.EnumTypeLists.Add("YRefPosition", yRefPositionEntries);
            List<object> mechAttenSteps = new List<object>();
            // Only these two mechanical-attenuation step values are offered in the enum list.
            mechAttenSteps.Add((MechAttenStep)0);
            mechAttenSteps.Add((MechAttenStep)1);
            amplInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenSteps);
            
            base.Amplitude = new AmplitudeViewData(base.Measurement, amplInfo, base.ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo freqInfo = new ValuesInfo();
            freqInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            // Span is hidden. Segment-related entries are then added to the same info by the WLAN
            // frequency helper, which takes it by ref.
            freqInfo.VisibleState.Add("Span", false);
            WlanFrequencyDataUtil.ConfigFrequencySegmentValuesInfo(base.Data, ref freqInfo);
            FrequencyViewData frequency = new FrequencyViewData(base.Measurement, freqInfo, base.ServiceContext);
            base.Frequency = frequency;
        }

        private void AddMeasSetupViewData()
        {
            // One ValuesInfo is shared by every view data merged below, so any entry added to it
            // would apply to all of them.
            ValuesInfo info = new ValuesInfo();

            MeasSetupViewData measSetup = new MeasSetupViewData(base.Measurement, info, base.ServiceContext);

            EvmMeasSetupViewData evmMeasSetup = new EvmMeasSetupViewData(base.Measurement, info, base.ServiceContext);
            measSetup.Merge(evmMeasSetup);

            WlanMeasStandardViewData wlanMeasStandardSetup = new WlanMeasStandardViewData(base.Measurement, info, base.ServiceContext);
            measSetup.Merge(wlanMeasStandardSetup);

            GlobalViewData globalViewData = new GlobalViewData(base.Measurement, info, base.ServiceContext);
            measSetup.Merge(globalViewData);

            // Requires AddBwViewData to have run first; Initialize keeps that order.
            measSetup.Merge((ViewData)BandWidth);

            base.MeasSetup = measSetup;
        }

        private void AddTraceViewData()
        {
            ValuesInfo tracInfo = new ValuesInfo();

            TraceViewData trace = new TraceViewData(base.Measurement, tracInfo, base.ServiceContext);
            base.Trace = trace;          
        }

        protected override void AddSweepViewData()
        {
            ValuesInfo sweepInfo = new ValuesInfo();
            sweepInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause are mapped to null, as Pause also is in the measurement bar.
            sweepInfo.KeyMap.Add("Restart", null);
            sweepInfo.KeyMap.Add("Pause", null);
            // All four X-scale keys are redirected to the EVM-per-carrier X-scale parameters,
            // labelled in carrier units.
            sweepInfo.KeyMap.Add("XScaleRef", NameStrings.XScaleRefEvmCarrier);
            sweepInfo.MiscItems.Add("XScaleRef", new string[] { SoftpanelResources.CarrierUnits });
            sweepInfo.KeyMap.Add("XScalePerDiv", NameStrings.XScaleDivEvmCarrier);
            sweepInfo.MiscItems.Add("XScalePerDiv", new string[] { SoftpanelResources.CarrierUnits });
            sweepInfo.KeyMap.Add("XScaleRefPos", NameStrings.XScaleRefPosEvmCarrier);
            sweepInfo.KeyMap.Add("XScaleAuto", NameStrings.XScaleAutoEvmCarrier);

            base.Sweep = new SweepViewData(base.Measurement, sweepInfo, base.ServiceContext);

            ((base.Sweep.Values["XScaleRef"]) as NumericParamValue).Converter = new SingleUnitConverter(SoftpanelResources.CarrierUnits,"{0:F0}");
            ((base.Sweep.Values["XScalePerDiv"]) as NumericParamValue).Converter = new SingleUnitConverter(SoftpanelResources.CarrierUnits, "{0:F1}");
        }

        protected override void AddTriggerViewData()
        {
            this.AddCommonTriggerViewData(false, true, true, true, false);
		}

        private void AddBwViewData()
        {
            ValuesInfo bwinfo = new ValuesInfo();
            // The information bandwidth key is backed by the resolution bandwidth parameter.
            bwinfo.KeyMap.Add("InformationBw", NameStrings.ResolutionBandwidth);
   
            base.BandWidth = new BandwidthViewData(base.Measurement, bwinfo, base.ServiceContext);
        }

        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();
            base.Display = new DisplayViewData(base.Measurement, info, base.ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Pause", null);
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("IfGainLevel", NameStrings.IfGainLevel);
            info.KeyMap.Add("IfGainValue", NameStrings.IfGainValue);
            info.EnumTypes.Add("Detector", typeof(Detector));
            // Extended-gain items are configured through this helper before the frequency keys are
            // added to the same info.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);

            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            // Uses the same frequency-segment configuration as the frequency panel, so both show
            // matching segment entries.
            WlanFrequencyDataUtil.ConfigFrequencySegmentValuesInfo(base.Data, ref info);
            info.ExcludeKeys.Add("NfeAnnotation");
            info.ExcludeKeys.Add("PhaseAnnotation");
            // The pass/fail indicator is always visible in this measurement bar.
            info.MiscItems.Add("PassFailVisible", new System.Func<bool>(() => { return true; }));
            base.MeasBar = new MeasBarViewData(base.Measurement, info, base.ServiceContext);
        }
    }
}
