// Hand-written plain stand-in (host framework): the names under which the host's value utilities add a panel's
// values (each name holds its own key).
namespace Keysight.XFramework.Presentation
{
    public class ValueUtilsPropertyNames
    {
        public virtual string GateControl { get; } = "GateControl";
        public virtual string GateDelayCompensation { get; } = "GateDelayCompensation";
        public virtual string GateHoldoff { get; } = "GateHoldoff";
        public virtual string GateMethod { get; } = "GateMethod";
        public virtual string TriggerDelay { get; } = "TriggerDelay";
        public virtual string TriggerDelayState { get; } = "TriggerDelayState";
        public virtual string TriggerLevel { get; } = "TriggerLevel";
        public virtual string TriggerSettingsDiagram { get; } = "TriggerSettingsDiagram";
        public virtual string TriggerSlope { get; } = "TriggerSlope";
    }
}
