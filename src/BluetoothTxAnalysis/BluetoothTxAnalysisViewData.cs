/*
 * Builds the panel view data for a Bluetooth transmit analysis measurement: display, trigger,
 * amplitude, frequency, measurement setup, input/output, sweep and measurement bar. Initialize
 * runs the base setup and then each Add step in a fixed order. Each step fills a ValuesInfo with
 * key mappings, enum lists, visibility flags and misc items. It then builds the matching view data
 * from the shared Measurement and ServiceContext and assigns it to an inherited property.
 * CreateSweepInfo and AddMeasBarSpecificValuesInfo are overridable hooks, so a subclass can change
 * the sweep or measurement bar entries without rewriting those steps.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;

using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using System;
using System.Collections.Generic;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    internal class BluetoothTxAnalysisViewData : MeasurementViewDataEx
    {
        public BluetoothTxAnalysisViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            AddDisplayViewData();
            AddTriggerViewData();
            AddAmplitudeViewData();
            AddFrequencyViewData();
            AddMeasSetupViewData();

            AddInputOutputViewData(true);

            this.AddSweepViewData();

            AddMeasBarViewData();
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            AddCommonTriggerViewData(false, true, true, true, false);
        }
                
        protected void AddAmplitudeViewData()
        {
            var ampInfo = new ValuesInfo();
            // Each KeyMap entry pairs a panel key with a measurement name; the _RF and BBIQ names
            // are used as they stand.
            ampInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel_RF");
            ampInfo.KeyMap.Add("ScalePerDivision", "ScalePerDivision_RF");
            ampInfo.KeyMap.Add("YRefPosition", "YRefPosition_RF");
			ampInfo.KeyMap.Add("YAutoScaling", "YAutoScale_RF");
			ampInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            ampInfo.KeyMap.Add("IRange", "BBIQ I Range");
            ampInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            ampInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // Default amplitude entries from the measurement's data dictionary are added on top of
            // the explicit entries above.
            AmplitudePanelUtils.AddDefaultKeyMap(ampInfo, Measurement.DataDictionary, true);

            //Mechanical attenuator step enum(needs to be set, so the seting of mech atten setting doesn't break the instrument)
            var mechanicalAttenStepEnum = new List<object>();
            // The list holds two choices in this order: one dB step, then five dB step.
            mechanicalAttenStepEnum.Add(MechAttenStep.OneDbStep);
            mechanicalAttenStepEnum.Add(MechAttenStep.FiveDbStep);
            ampInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenStepEnum);

            // This removal comes after AddDefaultKeyMap, so a MicrowavePathControl entry added
            // there is dropped before the Amplitude panel is built.
            ampInfo.KeyMap.Remove("MicrowavePathControl");
            Amplitude = new AmplitudeViewData(Measurement, ampInfo, ServiceContext);
        }

        protected override ValuesInfo CreateSweepInfo()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            info.KeyMap.Add("AcquistionTime", "BTModeAcqTime");

            // Restart and Pause are kept as keys with a null measurement name.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);

            info.KeyMap.Add("XScaleRef", "XReferenceValue_RF");
            info.KeyMap.Add("XScalePerDiv", "XScalePerDivision_RF");
            info.KeyMap.Add("XScaleRefPos", "XRefPosition_RF");
            info.KeyMap.Add("XScaleAuto", "XAutoScale_RF");

            // Only the X reference and X scale per division get time unit terminations; the
            // reference position and auto scale entries get none.
            info.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            info.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

            return info;
        }

        protected override void AddSweepViewData()
        {
            // The sweep info comes from CreateSweepInfo, so overriding that method changes the
            // sweep panel without touching this step.
            Sweep = new BluetoothSweepViewData(Measurement, CreateSweepInfo(), ServiceContext);
        }
        
        protected void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingGateState", true);

			// The measurement-specific entries go in first, into the same info that the shared
			// amplitude and command entries fill next.
			AddMeasBarSpecificValuesInfo(info);

            // Amplitude
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("IfGainState", "IfPathSelectable");

            // Measurement
            info.VisibleState.Add("GateMethod", false);
            info.EnumTypes.Add("Detector", typeof(Detector));

            //Commands
            info.KeyMap.Add("Pause", null);
            info.ExcludeKeys.Add("PhaseAnnotation");

            // PassFailVisible is stored as a delegate, so LimitTestState is read each time it is
            // invoked, not once here.
            info.MiscItems.Add("PassFailVisible", new Func<bool>(() => {
                return Data.SafeGet<BooleanParameter>("LimitTestState").Value;
            }));

            // This runs after every entry is set and before MeasBar is built, so any changes it
            // makes to info reach the measurement bar.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);

            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }

        protected virtual void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            // Frequency
            info.KeyMap.Add("FreqChannel", "Center Frequency");

            // PacketType and RadioStd are mapped to the names as they stand.
            info.KeyMap.Add("PacketType", "UIacketType");
            info.KeyMap.Add("RadioStd", "RadioMode");
			
			// need to add when LE license is equipped
			if (BluetoothUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.BluetoothType.LE))
            {
                // LEPhy is mapped only when the LE license is present; without it the measurement
                // bar has no LEPhy entry.
                info.KeyMap.Add("LEPhy", "LEPhy");
            }         
        }

        protected void AddFrequencyViewData()
        {
            var freqInfo = new ValuesInfo();
            // This measurement name is the same one the measurement bar uses for FreqChannel.
            freqInfo.KeyMap.Add(@"CenterFrequency", "Center Frequency");
            var freq = new FrequencyViewData(Measurement, freqInfo, ServiceContext);
            Frequency = freq;
        }
        
        protected virtual void AddMeasSetupViewData()
        {
            // There is no value info for bluetooth measurement setup. this may change in the future. 
            var info = new ValuesInfo();
            // The setup panel gets an empty ValuesInfo with no key mappings.
            MeasSetup = new TxAnalysisMeasSetupViewData(Measurement, info, ServiceContext);
        }
    }   
}
