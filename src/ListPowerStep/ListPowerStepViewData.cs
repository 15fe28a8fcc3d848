/*
 * Builds the panel view data shared by list power step measurements, with an abstract hook for the
 * measurement-specific setup panel. Initialize first runs base initialization, then calls one
 * builder per panel in a fixed sequence. Each builder fills a ValuesInfo that binds view item keys
 * to measurement data names and stores the resulting view data in a panel property. Subclasses
 * must supply the meas setup panel and may override the frequency and meas bar builders.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Xsa.Presentation.ListPowerStep;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.ListPowerStep
{
    internal abstract class ListPowerStepViewData : MeasurementViewDataEx
    {
        #region Constructor

        public ListPowerStepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion

        protected override void Initialize()
        {
            // Base initialization runs before any panel builder below, so every builder sees the
            // measurement already set up by the base class.
            base.Initialize();

            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddMeasSetupViewData();
            AddTriggerViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddInputOutputViewData(true);
            AddMeasBarViewData();
        }
        /// <summary>
        /// Each concrete measurement supplies its own setup panel here; Initialize calls it after
        /// the amplitude panel and before the trigger panel.
        /// </summary>
        protected abstract void AddMeasSetupViewData();

        /// <summary>
        /// Only center frequency is bound, to the "Center Frequency UI" data name; a subclass
        /// overrides this to expose more frequency items.
        /// </summary>
        protected virtual void AddFrequencyViewData()
        {
            var frequencyInfo = new ValuesInfo();
            frequencyInfo.KeyMap.Add(KnownViewItemKeys.CenterFrequency, "Center Frequency UI");
            var frequency = new FrequencyViewData(Measurement, frequencyInfo, ServiceContext);
            Frequency = frequency;
        }

        private void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            // These four keys use the same RF envelope data names that
            // RfEnvelopeTraceResultViewModel binds for its Y axis, so the amplitude panel and the
            // trace graph edit the same parameters.
            info.KeyMap.Add(KnownViewItemKeys.ReferenceLevel, DataNames.LPS_YRefLevel_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.ScalePerDivision, DataNames.LPS_YScalePerDiv_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.YRefPosition, DataNames.LPS_YRefPosition_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.YAutoScaling, DataNames.LPS_YAutoScale_RfEnv);
            // Adds the default amplitude mappings from the measurement's data dictionary after the
            // explicit RF envelope entries above.
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);

            var yUnitEntries = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            info.EnumTypeLists.Add(KnownViewItemKeys.YAxisUnit, yUnitEntries);

            var yRefPositionEntries = AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add(KnownViewItemKeys.YRefPosition, yRefPositionEntries);

            // The mechanical attenuator step list offers only the two values shown, 2 dB and 5 dB.
            info.EnumTypeLists.Add("MechanicalAttenStepEnum",
                new List<object> { MechAttenStep.Attn2dB, MechAttenStep.Attn5dB });

            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            /* WCDMA does not have Trigger Offset, RF Burst Some Type
             * parameters. 
             * See wcdmaTriggerViewData for more description */
            var isTriggerHoldOffTypeDisplayed = Data.Contains("Trigger Holdoff Type", false);

            /* Calling the internal method in the base class to not add the extra keys */
            AddCommonTriggerViewData(true, true, isTriggerHoldOffTypeDisplayed, true, false);
        }

        protected override void AddSweepViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add(KnownViewItemKeys.SweepMeasure, "Continuous Mode");
            info.KeyMap.Add(KnownViewItemKeys.Restart, null);         // do not show this
            info.KeyMap.Add(KnownViewItemKeys.Pause, null);    // do not show this

            // The X scale keys use the same RF envelope time-axis data names as the trace view
            // model, so sweep settings move the trace graph's X axis.
            info.KeyMap.Add(KnownViewItemKeys.XScaleRef, DataNames.LPS_XRefLevel_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XScalePerDiv, DataNames.LPS_XScalePerDiv_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XScaleRefPos, DataNames.LPS_XRefPosition_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XScaleAuto, DataNames.LPS_XAutoScale_RfEnv);

            // Time terminations let X reference and X scale per division be typed with time units.
            info.MiscItems.Add(KnownViewItemKeys.XScaleRef, UnitTerminations.TimeTerminations);
            info.MiscItems.Add(KnownViewItemKeys.XScalePerDiv, UnitTerminations.TimeTerminations);
            
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        protected virtual void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add(KnownViewItemKeys.CenterFrequency, "Center Frequency UI");
            // The UsingGateState flag is passed to the meas bar through MiscItems, next to the
            // attenuator, electrical attenuator and IF path entries.
            info.MiscItems.Add("UsingGateState", true);
            info.KeyMap.Add(KnownViewItemKeys.MechanicalAttenWithoutAuto, "Mechanical Atten");
            info.KeyMap.Add(KnownViewItemKeys.ElectricalAtten, "Electrical Atten");
            info.KeyMap.Add(KnownViewItemKeys.ElectricalAttenState, "Electrical Atten State");
            info.KeyMap.Add(KnownViewItemKeys.IfGainState, "IfPathSelectable");
            // A null mapping hides Pause on the meas bar, the same way the sweep panel hides it.
            info.KeyMap.Add(KnownViewItemKeys.Pause, null);
            info.ExcludeKeys.Add(KnownViewItemKeys.NfeAnnotation);
            // This helper may add to info, so it must run before MeasBarViewData is built from
            // that info.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }

        private void AddDisplayViewData()
        {
            var displayInfo = new ValuesInfo();
            // The result type selector is bound to "MeasResultCalcType", and three MiscItems
            // entries give the names of the result metrics, measurement list and parameter list
            // views.
            displayInfo.KeyMap.Add(KnownViewItemKeys.ResultType, "MeasResultCalcType");
            displayInfo.MiscItems.Add("ResultMetricsViewName", "Result Metrics");
            displayInfo.MiscItems.Add("MeasListViewName", "Measurement List");
            displayInfo.MiscItems.Add("ParameterListViewName", "Parameter List");
            Display = new DisplayViewData(Measurement, displayInfo, ServiceContext);
        }
    }
}
