/*
 * Supplies the WLAN variant of the power-versus-time view data, built through the overrides that
 * PvtViewData.Initialize calls in turn. Each Add override fills a ValuesInfo key map from view
 * keys to measurement parameter names and assigns the resulting view data property. The Config
 * overrides extend a ValuesInfo the base class has already begun. Bandwidth offers a choice of two
 * RBW filter types. Meas setup reuses that bandwidth view data by merging it, which depends on the
 * base calling AddBwViewData first.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC.PhysicsEnums;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Pvt
{
    internal class WlanPvtViewData : PvtViewData
    {
        public WlanPvtViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Same mapping as the LTE variant: Y reference level, scale, reference position and auto
        /// scaling for the envelope, the rising edge and the falling edge. ScalePerDivision alone
        /// uses the unprefixed YScalePerDiv parameter.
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
        /// This is the X axis counterpart. XScaleRef and XScalePerDiv already carry time
        /// terminations from the base AddSweepViewData when these entries are added.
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

        protected override void AddTraceDetectorViewData()
        {
            // Only the max and min hold states; the LTE variant also maps the 70usRMS and burst
            // trace states.
            ValuesInfo traceViewDataInfo = new ValuesInfo();
            traceViewDataInfo.KeyMap.Add("MaxHoldState", "PVT_MaxHoldState");
            traceViewDataInfo.KeyMap.Add("MinHoldState", "PVT_MinHoldState");          

            Trace = new PvtTraceDetectorViewData(Measurement, traceViewDataInfo, ServiceContext);
        }

        protected override void AddDisplayViewData()
        {
            ValuesInfo displayViewDataInfo = new ValuesInfo();
            // The ramp line is the only display toggle in this variant.
            displayViewDataInfo.KeyMap.Add("PVT_RampLineState", "PVT_RampLineState");
            Display = new PvtDisplayViewData(Measurement, displayViewDataInfo, ServiceContext);
        }

        protected override void AddFrequencyViewData()
        {
            ValuesInfo fViewDataInfo = new ValuesInfo();
            // Frequency comes from the Center Frequency parameter, not from a carrier reference as
            // in the LTE variant.
            fViewDataInfo.KeyMap.Add("CenterFrequency", "Center Frequency");

            Frequency = new FrequencyViewData(Measurement, fViewDataInfo, ServiceContext);
        }

        protected override void AddBwViewData()
        {
            ValuesInfo bandwidthViewDataInfo = new ValuesInfo();
            // RbwFilterType is the key that links four entries: the parameter mapping, the RBWType
            // enum type, the allowed values and their labels.
            bandwidthViewDataInfo.KeyMap.Add("PVT_InfoBw", "PVT_InfoBw");
            bandwidthViewDataInfo.KeyMap.Add("RbwFilterType", "PVT_IFFilterType");
            bandwidthViewDataInfo.EnumTypes.Add("RbwFilterType", typeof(RBWType));

            // Only GAUSSIAN and FLATTOP are offered as filter types.
            List<Object> rbwFilterTypeValues = new List<object>();
            rbwFilterTypeValues.Add(RBWType.GAUSSIAN);
            rbwFilterTypeValues.Add(RBWType.FLATTOP);
            bandwidthViewDataInfo.EnumTypeLists.Add("RbwFilterType", rbwFilterTypeValues);

            // Each offered value gets a label provider whose delegate comes from the resource
            // catalog, so this dictionary's keys match the allowed list above.
            Dictionary<object, LabelProvider> rbwFilterLabelDict = new Dictionary<object, LabelProvider>();
            rbwFilterLabelDict.Add(RBWType.GAUSSIAN, new LabelProvider() { EnumToLabelFunc = Agilent.SA.Application.ResourceCatalog.EnumDisplayNames.Methods.FilterTypeGaussian });
            rbwFilterLabelDict.Add(RBWType.FLATTOP, new LabelProvider() { EnumToLabelFunc = Agilent.SA.Application.ResourceCatalog.EnumDisplayNames.Methods.FilterTypeFlattop });
            bandwidthViewDataInfo.EnumTypeDictionary.Add("RbwFilterType", rbwFilterLabelDict);
            BandWidth = new BandwidthViewData(Measurement, bandwidthViewDataInfo, ServiceContext);
        }

        protected override void ConfigMeasBarSpecificValueInfo(ref ValuesInfo info)
        {
            // The meas bar also shows the centre frequency and excludes the NfeAnnotation key.
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.ExcludeKeys.Add("NfeAnnotation");
        }

        /// <summary>
        /// Add MeasSetup viewdata
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            // One ValuesInfo is shared by the base meas setup view data and every view data merged
            // into it. Unlike LTE, this setup has no noise correction, component carrier or radio
            // view data, and it adds burst time and the fail rule.
            ValuesInfo measurementViewDataInfo = new ValuesInfo();
            measurementViewDataInfo.KeyMap.Add("IFGain", "IFGain");
            measurementViewDataInfo.KeyMap.Add("IFGainAuto", "IFGainAuto");
            measurementViewDataInfo.KeyMap.Add("Average Type", "Average Type PvT");
            // Same Average Type mapping as the LTE variant, told apart only by the Wlan string in
            // MiscItems.
            measurementViewDataInfo.MiscItems.Add("Average Type", "Wlan");
            measurementViewDataInfo.KeyMap.Add("RampTimeLength", "PvT_RampTimeLength");
            measurementViewDataInfo.KeyMap.Add("BurstTime", "PvT_BurstTime");
            measurementViewDataInfo.KeyMap.Add("FailRule", "PvT_Fail");
            measurementViewDataInfo.KeyMap.Add("MaxRampUpTime", "PvT_MaxRampUpTime");
            measurementViewDataInfo.KeyMap.Add("MaxRampDownTime", "PvT_MaxRampDownTime");
            measurementViewDataInfo.KeyMap.Add("UpStartLevel", "PvT_UpStartLevel");
            measurementViewDataInfo.KeyMap.Add("DownStartLevel", "PvT_DownStartLevel");
            measurementViewDataInfo.KeyMap.Add("UpEndLevel", "PvT_UpEndLevel");
            measurementViewDataInfo.KeyMap.Add("DownEndLevel", "PvT_DownEndLevel");
            measurementViewDataInfo.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            measurementViewDataInfo.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");
            MeasSetupViewData measurementViewData = new MeasSetupViewData(Measurement, measurementViewDataInfo, ServiceContext);
            measurementViewData.Merge(new PvtMeasSetupViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);
            measurementViewData.Merge(new WlanMeasStandardViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);
            measurementViewData.Merge(new GlobalViewData(Measurement, measurementViewDataInfo, ServiceContext), null, null);
            // BandWidth was assigned by AddBwViewData earlier in Initialize. The same bandwidth
            // view data object, including the RBW filter type, is merged into meas setup here.
            measurementViewData.Merge((ViewData)this.BandWidth, null, null);

            MeasSetup = measurementViewData;
        }
    }
}
