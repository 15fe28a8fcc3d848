/*
 * Supplies the LTE variant of the power-versus-time view data. PvtViewData.Initialize calls the
 * overrides here in turn. Each Add override fills a ValuesInfo whose KeyMap pairs a view key with
 * a measurement parameter name, then assigns the matching view data property. The Config overrides
 * only add entries to a ValuesInfo the base class has already started, before the base builds the
 * amplitude, sweep or meas bar view data from it. Compared with the WLAN variant, it adds trigger,
 * burst and limit-mask display lines, the 70usRMS and burst trace states, a carrier-based
 * frequency, and component-carrier and radio settings in meas setup.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Xsa.Presentation.Utils.Lte;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Pvt
{
    internal class LtePvtViewData : PvtViewData
    {
        public LtePvtViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Runs from the base AddAmplitudeViewData after the BBIQ range keys and the
        /// AmplitudePanelUtils defaults are already in info, so these entries are added last. Three
        /// groups of four keys cover the Y axis of the whole RF envelope, the rising edge and the
        /// falling edge. ScalePerDivision is the only envelope entry whose parameter lacks the PVT_
        /// prefix and the RfEnv suffix.
        /// </summary>
        protected override void ConfigAmplitudeSpecificValueInfo(ref ValuesInfo info)
        {
            info.KeyMap.Add("ReferenceLevel", "PVT_YRefLevel_RfEnv");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YRefPosition", "PVT_YRefPosition_RfEnv");
            info.KeyMap.Add("YAutoScaling", "PVT_YAutoScale_RfEnv");

            info.KeyMap.Add("YReferenceLevelRise", "PVT_YRefLevel_Rise");
            info.KeyMap.Add("YScalePerDivisionRise", "PVT_YScalePerDiv_Rise");
            info.KeyMap.Add("YRefPositionRise", "PVT_YRefPosition_Rise");
            info.KeyMap.Add("YAutoScalingRise", "PVT_YAutoScale_Rise");

            info.KeyMap.Add("YReferenceLevelFall", "PVT_YRefLevel_Fall");
            info.KeyMap.Add("YScalePerDivisionFall", "PVT_YScalePerDiv_Fall");
            info.KeyMap.Add("YRefPositionFall", "PVT_YRefPosition_Fall");
            info.KeyMap.Add("YAutoScalingFall", "PVT_YAutoScale_Fall");
        }

        /// <summary>
        /// Runs from the base AddSweepViewData after it has tagged XScaleRef and XScalePerDiv with
        /// time unit terminations in MiscItems. The entries here then bind those same keys to their
        /// parameters. The rise and fall X axis keys get no terminations from the base.
        /// </summary>
        protected override void ConfigSweepSpecificValueInfo(ref ValuesInfo info)
        {
            info.KeyMap.Add("XScaleRef", "PVT_XRefLevel_RfEnv");
            info.KeyMap.Add("XScalePerDiv", "PVT_XScalePerDiv_RfEnv");
            info.KeyMap.Add("XScaleRefPos", "PVT_XRefPosition_RfEnv");
            info.KeyMap.Add("XScaleAuto", "PVT_XAutoScale_RfEnv");

            info.KeyMap.Add("XReferenceLevelRise", "PVT_XRefLevel_Rise");
            info.KeyMap.Add("XScalePerDivisionRise", "PVT_XScalePerDiv_Rise");
            info.KeyMap.Add("XRefPositionRise", "PVT_XRefPosition_Rise");
            info.KeyMap.Add("XAutoScalingRise", "PVT_XAutoScale_Rise");

            info.KeyMap.Add("XReferenceLevelFall", "PVT_XRefLevel_Fall");
            info.KeyMap.Add("XScalePerDivisionFall", "PVT_XScalePerDiv_Fall");
            info.KeyMap.Add("XRefPositionFall", "PVT_XRefPosition_Fall");
            info.KeyMap.Add("XAutoScalingFall", "PVT_XAutoScale_Fall");
        }

        /// <summary>
        /// Add trace detecator
        /// </summary>
        protected override void AddTraceDetectorViewData()
        {
            // The two PVT_ trace states use the parameter name as the view key, while the hold
            // states drop the PVT_ prefix on the view side.
            ValuesInfo traceViewDataInfo = new ValuesInfo();
            traceViewDataInfo.KeyMap.Add("MaxHoldState", "PVT_MaxHoldState");
            traceViewDataInfo.KeyMap.Add("MinHoldState", "PVT_MinHoldState");           
            traceViewDataInfo.KeyMap.Add("PVT_70usRMSTraceState", "PVT_70usRMSTraceState");
            traceViewDataInfo.KeyMap.Add("PVT_BurstTraceState", "PVT_BurstTraceState");           

            Trace = new PvtTraceDetectorViewData(Measurement, traceViewDataInfo, ServiceContext);
        }

        protected override void AddDisplayViewData()
        {
            // All four display toggles keep their parameter names as view keys; the WLAN variant
            // has only the ramp line.
            ValuesInfo displayViewDataInfo = new ValuesInfo();
            displayViewDataInfo.KeyMap.Add("PVT_TriggerLineState", "PVT_TriggerLineState");
            displayViewDataInfo.KeyMap.Add("PVT_BurstLineState", "PVT_BurstLineState");
            displayViewDataInfo.KeyMap.Add("PVT_LimitMaskState", "PVT_LimitMaskState");
            displayViewDataInfo.KeyMap.Add("PVT_RampLineState", "PVT_RampLineState");
            Display = new PvtDisplayViewData(Measurement, displayViewDataInfo, ServiceContext);
        }

        protected override void AddFrequencyViewData()
        {
            ValuesInfo fViewDataInfo = new ValuesInfo();
            fViewDataInfo.KeyMap.Add("CarrierRefFreq", "CarrierRefFreq");
            // The CarrierRefFreq label is stored as a resource catalog delegate, not called here,
            // so the text is produced whenever the label is asked for.
            fViewDataInfo.LabelFuncs.Add("CarrierRefFreq", new Func<string>(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CarrierRefFreq));
            // LteFreqViewData is used here instead of the generic FrequencyViewData that the WLAN
            // variant builds.
            Frequency = new LteFreqViewData(Measurement, fViewDataInfo, ServiceContext);
        }

        protected override void AddBwViewData()
        {
            // Holds only the information bandwidth and its auto/manual switch; unlike WLAN, it
            // offers no RBW filter type choice.
            ValuesInfo bandwidthViewDataInfo = new ValuesInfo();
            bandwidthViewDataInfo.KeyMap.Add("PVT_InfoBw", "PVT_InfoBw");
            bandwidthViewDataInfo.KeyMap.Add("PvT_IbwAutoMan", "PvT_IbwAutoMan");

            BandWidth = new BandwidthViewData(Measurement, bandwidthViewDataInfo, ServiceContext);
        }

        protected override void ConfigMeasBarSpecificValueInfo(ref ValuesInfo info)
        {
            // Called by the base AddMeasBarViewData after SetUsingExtGainBtsMs. The LTE meas bar
            // entries all come from the shared LteMeasSetupUtils helper, fed with Data and true.
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, Data, true);
        }

        /// <summary>
        /// Add MeasSetup viewdata
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            // One ValuesInfo serves the base meas setup view data and every view data merged into
            // it below, so all of them see the same key map, misc items and exclusions.
            ValuesInfo measurementViewDataInfo = new ValuesInfo();
            measurementViewDataInfo.KeyMap.Add("IFGain", "IFGain");
            measurementViewDataInfo.KeyMap.Add("IFGainAuto", "IFGainAuto");
            measurementViewDataInfo.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");
            measurementViewDataInfo.KeyMap.Add("Average Type", "Average Type PvT");
            // The MiscItems entry under the same Average Type key carries the string Lte; the WLAN
            // variant sets Wlan for the same key.
            measurementViewDataInfo.MiscItems.Add("Average Type", "Lte");
            measurementViewDataInfo.KeyMap.Add("Current Component Carrier", "Current Component Carrier");
            measurementViewDataInfo.KeyMap.Add("RampTimeLength", "PvT_RampTimeLength");
            measurementViewDataInfo.KeyMap.Add("AutoTimingAdjust", "PvT_AutoTimingAdjust");
            measurementViewDataInfo.KeyMap.Add("MaxRampUpTime", "PvT_MaxRampUpTime");
            measurementViewDataInfo.KeyMap.Add("MaxRampDownTime", "PvT_MaxRampDownTime");
            measurementViewDataInfo.KeyMap.Add("TransientPeriod", "PvT_BTSTransientPeriod");
            measurementViewDataInfo.KeyMap.Add("BtsOffPower", "PvT_BTSOffPower");
            measurementViewDataInfo.KeyMap.Add("UeOffPower", "PvT_UEOffPower");
            measurementViewDataInfo.KeyMap.Add("OffPowerMeasRule", "PvT_Fast70usRMSPowerState");
            measurementViewDataInfo.KeyMap.Add("UpStartLevel", "PvT_UpStartLevel");
            measurementViewDataInfo.KeyMap.Add("DownStartLevel", "PvT_DownStartLevel");
            measurementViewDataInfo.KeyMap.Add("UpEndLevel", "PvT_UpEndLevel");
            measurementViewDataInfo.KeyMap.Add("DownEndLevel", "PvT_DownEndLevel");

            // The noise correction keys are added only when HardwareAvailabilityUtils reports the
            // capability for Data. Otherwise neither key exists in the map used by the merged view
            // data.
            if (HardwareAvailabilityUtils.NoiseCorrectionAvailable(Data))
            {
                measurementViewDataInfo.KeyMap.Add("PVTNoiseCorrection", "PVTNoiseCorrection");
                measurementViewDataInfo.KeyMap.Add("NoiseCorrections", "NoiseCorrections");
            }

            // AutoCoupleAction is excluded here, whereas the WLAN setup maps Do Auto Couple
            // Immediate Action.
            measurementViewDataInfo.ExcludeKeys.Add("AutoCoupleAction");

            MeasSetupViewData measurementViewData = new MeasSetupViewData(Measurement, measurementViewDataInfo, ServiceContext);
            // Merged in order: PvT setup, LTE radio, component carrier, measurement standard, then
            // global settings. All are built from the same info, and null is passed for both
            // remaining Merge arguments.
            measurementViewData.Merge(new PvtMeasSetupViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);
            measurementViewData.Merge(new LteRadioViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);
            measurementViewData.Merge(new LteCcViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);
            measurementViewData.Merge(new LteMeasStandardViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);
            measurementViewData.Merge(new GlobalViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);

            // Assigned only after every merge, so MeasSetup is set only to the fully merged
            // object.
            MeasSetup = measurementViewData;
        }
    }
}
