namespace Xsa.Presentation
{
    /// <summary>
    /// Holds constants for trigger.
    /// </summary>
    internal class TriggerConstants
    {
        /// <summary>
        /// Trigger level.
        /// </summary>
        public const string TriggerLevel = "TriggerLevel";

        /// <summary>
        /// Trigger delay.
        /// </summary>
        public const string TriggerDelay = "TriggerDelay";

        /// <summary>
        /// Trigger delay state.
        /// </summary>
        public const string TriggerDelayState = "TriggerDelayState";

        /// <summary>
        /// Trigger slope.
        /// </summary>
        public const string TriggerSlope = "TriggerSlope";

        /// <summary>
        /// ZeroSpanDelayComp
        /// </summary>
        public const string ZeroSpanDelayComp = "ZeroSpanDelayComp";

        /// <summary>
        /// Trigger source.
        /// </summary>
        public const string TriggerSource = "TriggerSource";

        /// <summary>
        /// Gate source.
        /// </summary>
        public const string GateSource = "GateSource";

        /// <summary>
        /// Gate settings.
        /// </summary>
        public const string GateSettings = "GateSettings";

        /// <summary>
        /// Trigger settings diagram
        /// </summary>
        public const string TriggerSettingsDiagram = "TriggerSettingsDiagram";

        /// <summary>
        /// PSync source.
        /// </summary>
        public const string PeriodicSyncSrc = "PeriodicSyncSrc";

        /// <summary>
        /// Auto holdoff
        /// </summary>
        public const string TriggerAutoHoldoff = "TriggerAutoHoldoff";

        /// <summary>
        /// Fmt setup
        /// </summary>
        public const string FmtSetup = "FmtSetup";

        /// <summary>
        /// Pxi trigger line selection.
        /// </summary>
        public const string PxiTriggerLine = "PxiTriggerLine";

        /// <summary>
        /// Acq per trigger.
        /// </summary>
        public const string AcqPerTrigger = "AcqPerTrigger";

        /// <summary>
        /// Acq total time.
        /// </summary>
        public const string AcqTotalTime = "AcqTotalTime";

        /// <summary>
        /// Show items for periodic RF burst, including abs trigger threshold, rel trigger threshold
        /// , trigger delay, trigger slope and zero span delay comp
        /// </summary>
        public const string PeriodicRfBurstItems = "PeriodicRfBurstItems";

        /// <summary>
        /// PeriodicRfBurst Trig ABS level
        /// </summary>
        public const string PeriodicRfBurstAbsoluteTrigLevel = "PeriodicRfBurstAbsoluteTrigLevel";

        /// <summary>
        /// PeriodicRfBurst Tirg Rel level.
        /// </summary>
        public const string PeriodicRfBurstRelativeTrigLevel = "PeriodicRfBurstRelativeTrigLevel";

        /// <summary>
        /// PeriodicRfBurst Trig delay.
        /// </summary>
        public const string PeriodicRfBurstTrigDelay = "PeriodicRfBurstTrigDelay";

        /// <summary>
        /// PeriodicRfBurst Trig slope
        /// </summary>
        public const string PeriodicRfBurstTrigSlope = "PeriodicRfBurstTrigSlope";

        /// <summary>
        /// PeriodicRfBurst zero span delay comp
        /// </summary>
        public const string PeriodicRfBurstZeroSpanDelayComp = "PeriodicRfBurstZeroSpanDelayComp";
    }
}
