/*
 * Adapts the generic power-versus-time view data for this measurement. It maps view-level keys to
 * measurement parameter keys for the Y and X scales of four views: the plain (RF envelope) view,
 * rise, fall and multi-slot. It also swaps in GSM-oriented child view data for trace, display,
 * frequency, bandwidth and measurement setup. The measurement bar is built by the base class first
 * and then extended with burst sync, center frequency and a pass/fail indicator that follows the
 * limit test.
 */
using Keysight.XFramework.Common;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Xsa.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework;

namespace Xsa.Presentation.Pvt
{
    internal class EdgePvtViewData : PvtViewData
    {
        #region Constructors

        public EdgePvtViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Unsuffixed keys serve the plain view, and each following group repeats the same four
        /// settings (reference level, scale per division, reference position, auto scale) for the
        /// rise, fall and multi-slot views.
        /// </summary>
        protected override void ConfigAmplitudeSpecificValueInfo(ref ValuesInfo info)
        {
            // Keys for viewdata: "Amplitude"          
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

            info.KeyMap.Add("YReferenceLevelMultiSlot", "PVT_YRefLevel_Multi");
            info.KeyMap.Add("YScalePerDivisionMultiSlot", "PVT_YScalePerDiv_Multi");
            info.KeyMap.Add("YRefPositionMultiSlot", "PVT_YRefPosition_Multi");
            info.KeyMap.Add("YAutoScalingMultiSlot", "PVT_YAutoScale_Multi");
        }

        /// <summary>
        /// X-axis counterparts of the amplitude mapping, using the same four views and the same
        /// four settings per view.
        /// </summary>
        protected override void ConfigSweepSpecificValueInfo(ref ValuesInfo info)
        {
            // Keys for viewdata: "Sweep/Accuracy"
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

            info.KeyMap.Add("XReferenceLevelMultiSlot", "PVT_XRefLevel_Multi");
            info.KeyMap.Add("XScalePerDivisionMultiSlot", "PVT_XScalePerDiv_Multi");
            info.KeyMap.Add("XRefPositionMultiSlot", "PVT_XRefPosition_Multi");
            info.KeyMap.Add("XAutoScalingMultiSlot", "PVT_XAutoScale_Multi");
        }

        protected override void AddTraceDetectorViewData()
        {
            Trace = new PvtTraceDetectorViewData(Measurement, ValuesInfo, ServiceContext);
        }

        protected override void AddDisplayViewData()
        {
            Display = new EdgePvtDisplayViewData(Measurement, ValuesInfo, ServiceContext);
        }

        protected override void AddFrequencyViewData()
        {
            // Radio setup values are merged into the frequency view data, so both sets appear
            // under Frequency.
            var frequency = new GsmFrequencyViewData(Measurement, ValuesInfo, ServiceContext);
            frequency.Merge(new GsmMeasSetupRadioViewData(Measurement, ValuesInfo, ServiceContext, true));
            Frequency = frequency;
        }

        protected override void AddBwViewData()
        {
            BandWidth = new BandwidthViewData(Measurement, ValuesInfo, ServiceContext);
        }

        protected override void ConfigMeasBarSpecificValueInfo(ref ValuesInfo info)
        {
            // Keeps the NfeAnnotation value out of the measurement bar.
            info.ExcludeKeys.Add("NfeAnnotation");
        }

        protected override void AddMeasSetupViewData()
        {
            MeasSetup = new EdgePvtMeasSetupViewData(Measurement, ValuesInfo, ServiceContext);
        }

        protected override void AddMeasBarViewData()
        {
            // The base bar is built first; everything below edits its ValuesInfo and merges into
            // it, so this code depends on MeasBar being a ViewData.
            base.AddMeasBarViewData();

            var measBar = MeasBar as ViewData;
            AssertUtil.DebugAssert("IViewDataEx could not be cast into ViewData", measBar != null);

            // Maps the view key BurstSync to the measurement parameter "Burst Sync".
            measBar.ValuesInfo.KeyMap.Add("BurstSync", "Burst Sync");

            //IMPORTANT: Center frequency needs to be moved to this method since the AddFrequencyViewData() only changes the 
            //           ValuesInfo but it does not add new viewvalues--at least for GSM. Therefore, the keyMap containing data bound
            //           width for this viewvalue will have no effect without this down casting.
            measBar.ValuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");

            // Pass/Fail info indicator needs to be removed from the MiscItems
            // if it exists an an old value is inherits parents ValueInfo
            if (measBar.ValuesInfo.MiscItems.ContainsKey("PassFailVisible"))
                measBar.ValuesInfo.MiscItems.Remove("PassFailVisible");

            // Pass/Fail indicator follows the limit test state
            measBar.ValuesInfo.MiscItems.Add("PassFailVisible", (System.Func<bool>)(() => Data.SafeGet<IBooleanParameter>("PvT_LimitTest").Value));

            // Merge the GSM MeasBar view data and add the center frequency view value.
            measBar.Merge(new GsmMeasBarViewData(Measurement, ValuesInfo, ServiceContext));
            // Runs after the GSM merge so the center frequency value is added to the combined bar.
            GsmFrequencyViewData.AddCenterFrequencyViewValue(measBar);

            // Add Burst and Sync View value
            EdgePvtMeasSetupViewData.AddBurstSyncViewValue(measBar);
        }
        #endregion
    }
}
