// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Misc, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Misc
{
    public partial class TriggerUtils
    {
        public static bool ExtTriggerPulseSetAvailable(dynamic data) => default;
        public static bool InputSupportsTriggerSource(dynamic inputPortValue, global::Agilent.SA.Types.TriggerSource testEnumValue) => default;
        public static bool InternalTriggerAvailable(dynamic data) => default;
        public static bool IsEnabledForMeasurement(dynamic levelTriggerSupportLevel) => default;
        public static bool IsVisibleForMeasurement(dynamic levelTriggerSupportLevel) => default;
        public static dynamic MeasurementSupportsTriggerSource(dynamic data, global::Agilent.SA.Types.TriggerSource value) => default;
        public static bool PeriodicTimerAvailable(dynamic data) => default;
        public static bool ProtocolTriggerAvailable(dynamic data) => default;
        public static bool PxiBackplaneTriggerAvailable(dynamic data) => default;
        public static bool TrigAutoHoldoffAvailable(dynamic data) => default;
        public TriggerUtils() { }
    }
}
