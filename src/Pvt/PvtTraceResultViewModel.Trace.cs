namespace Xsa.Presentation.Pvt
{
    public abstract partial class PvtTraceResultViewModel
    {
        /// <summary>
        /// The trace slots of the LTE and WLAN views, by index into Traces: the RF envelope, max
        /// hold, min hold and the upper and lower limit masks, as in the EDGE view, then the LTE
        /// burst view's 70 us RMS trace and off power limit. None marks a trace number that maps
        /// to no slot.
        /// </summary>
        protected enum Trace
        {
            None = -1,
            RFEnvelopTrace = 0,
            MaxHoldTrace = 1,
            MinHoldTrace = 2,
            UpperLimitLine = 3,
            LowerLimitLine = 4,
            Entire70usRMSLevelTrace = 5,
            OffPowerLimitLine = 6,
        }
    }
}
