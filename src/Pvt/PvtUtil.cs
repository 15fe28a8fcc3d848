using System.Collections.Generic;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Pvt
{
    /// <summary>
    /// The value settings of the LTE and WLAN power vs time trace windows (burst, rise and fall):
    /// which PVT parameter each trace window value reads, as EdgePvtViewModel builds them for EDGE.
    /// </summary>
    public static class PvtUtil
    {
        /// <summary>
        /// The LTE trace window settings: the shared ones plus the trigger, burst and ramp line
        /// states, and on the burst window the active component carrier count.
        /// </summary>
        public static ValuesInfo GetLteTraceValuesInfo(TraceType type)
        {
            var traceInfo = GetTraceValuesInfo(type);
            traceInfo.KeyMap.Add("TriggerLineState", "PVT_TriggerLineState");
            traceInfo.KeyMap.Add("BurstLineState", "PVT_BurstLineState");
            traceInfo.KeyMap.Add("RampLineState", "PVT_RampLineState");
            if (type == TraceType.Burst)
            {
                traceInfo.KeyMap.Add("XRightRow2_2Value", "Multi-Carrier Active CC Number");
            }
            return traceInfo;
        }

        /// <summary>
        /// The WLAN trace window settings: the shared ones plus the ramp line state, the only line
        /// the WLAN display panel offers.
        /// </summary>
        public static ValuesInfo GetWlanTraceValuesInfo(TraceType type)
        {
            var traceInfo = GetTraceValuesInfo(type);
            traceInfo.KeyMap.Add("RampLineState", "PVT_RampLineState");
            return traceInfo;
        }

        /// <summary>
        /// A new key map for each trace window: the trace and state keys first, then the axis keys
        /// of the trace type (burst maps to the RF envelope ones). Any other TraceType gets no axis
        /// mapping.
        /// </summary>
        private static ValuesInfo GetTraceValuesInfo(TraceType type)
        {
            var traceInfo = new ValuesInfo();

            traceInfo.KeyMap.Add("SampleInterval", "PVT_SampleInterval");
            traceInfo.KeyMap.Add("AllowToShowLimitMask", "PVT_AllowToShowLimitMask");
            traceInfo.KeyMap.Add("RfEnvelopeTrace", "PVT_RfEnvelopeTrace");
            traceInfo.KeyMap.Add("MaxHoldTrace", "PVT_MaxHoldTrace");
            traceInfo.KeyMap.Add("MinHoldTrace", "PVT_MinHoldTrace");
            traceInfo.KeyMap.Add("UpperLimitMaskTrace", "PVT_UpperLimitMaskTrace");
            traceInfo.KeyMap.Add("LowerLimitMaskTrace", "PVT_LowerLimitMaskTrace");
            traceInfo.KeyMap.Add("MaxHoldState", "PVT_MaxHoldState");
            traceInfo.KeyMap.Add("MinHoldState", "PVT_MinHoldState");
            traceInfo.KeyMap.Add("IFFilterShape", "PVT_IFFilterType");
            traceInfo.KeyMap.Add("LimitMaskState", "PVT_LimitMaskState");

            // Trace annotation is on by default for every trace window.
            traceInfo.MiscItems["TraceAnnotDefault"] = true;

            string suffix;
            switch (type)
            {
                case TraceType.Burst:
                    suffix = "RfEnv";
                    break;
                case TraceType.Rise:
                    suffix = "Rise";
                    break;
                case TraceType.Fall:
                    suffix = "Fall";
                    break;
                default:
                    suffix = null;
                    break;
            }

            if (suffix != null)
            {
                // X Axis entries
                traceInfo.KeyMap.Add("XScaleRef", "PVT_XRefLevel_" + suffix);
                traceInfo.KeyMap.Add("XScalePerDiv", "PVT_XScalePerDiv_" + suffix);
                traceInfo.KeyMap.Add("XScaleRefPos", "PVT_XRefPosition_" + suffix);
                traceInfo.KeyMap.Add("XScaleAuto", "PVT_XAutoScale_" + suffix);
                traceInfo.KeyMap.Add("XLeftPopup1", "PVT_XRefLevel_" + suffix);
                traceInfo.KeyMap.Add("XRightPopup1", "PVT_XScalePerDiv_" + suffix);
                // Y Axis entries. The burst Y scale maps to the general YScalePerDiv parameter, as
                // the amplitude view data of both standards map it.
                traceInfo.KeyMap.Add("ReferenceLevel", "PVT_YRefLevel_" + suffix);
                traceInfo.KeyMap.Add("ScalePerDivision", type == TraceType.Burst ? "YScalePerDiv" : "PVT_YScalePerDiv_" + suffix);
                traceInfo.KeyMap.Add("YRefPosition", "PVT_YRefPosition_" + suffix);
                traceInfo.KeyMap.Add("YAutoScaling", "PVT_YAutoScale_" + suffix);
            }

            // Row 2 of the X info line shows the info bandwidth on the left and the IF filter type
            // in the center for every trace type.
            traceInfo.KeyMap.Add("XLeftRow2Value", "PVT_InfoBw");
            traceInfo.KeyMap.Add("XLeftPopup2", "PVT_InfoBw");
            traceInfo.KeyMap.Add("XCenterRow2Value", "PVT_IFFilterType");

            // Result window reference positions 0, 1 and 2 pass through unchanged.
            traceInfo.MiscItems["XRefPosMapKey"] = new Dictionary<int, int> { { 0, 0 }, { 1, 1 }, { 2, 2 } };

            return traceInfo;
        }
    }
}
