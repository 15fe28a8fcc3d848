/*
 * Maps an ACLR measurement-method enum parameter to a trace-mode flag. Preset and MinHold give
 * false, and ClearWrite gives true.
 */
using Agilent.SA.MAC;
using Keysight.SA.Data;

namespace Xsa.Presentation
{
    internal class AcpTraceDetectorUtils
    {
        public static bool GetTraceModeState(IEnumParameter param)
        {
            if(param != null)
            {
                var measurementMethod = (AclrEnum.MeasurementMethod)param.Value;

                switch (measurementMethod)
                {
                    case AclrEnum.MeasurementMethod.Preset:
                    case AclrEnum.MeasurementMethod.MinHold:
                        return false;

                    case AclrEnum.MeasurementMethod.ClearWrite:
                         return true;
                }
            }

            // A null parameter, or any enum member not listed above, falls through to true.
            return true;
        }

    }
}
