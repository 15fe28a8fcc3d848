// Hand-written plain stand-in (engine, part ACP and Bluetooth): what the instrument engine puts in a measurement's data
// dictionary before the ACP and the Bluetooth ACP, in-band spurious and in-band emissions screens read it as present.
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.Measurements;

    public static partial class StandInEngine
    {
        private static readonly bool Acp = Add(data =>
        {
            var name = data.Name ?? "";

            // The ACP measurements' number of carriers: an int parameter array, one per radio device (the reference
            // panel reads it through the key map as an array and indexes it by the device);
            // and their trace types: an enum array of the engine's trace types, one per ACP trace (total, lower, upper:
            // AcprMeasurement.TRACE_NUM), each at clear/write (the trace panel labels and restarts by it).
            if (name.EndsWith("Acp") && name != "BluetoothAcp")
            {
                data["AcpNumberOfCarriers"] = new Keysight.SA.Data.IntParameterArray();
                data["AcpTraceTypeArray"] = TraceTypes(AcprMeasurement.TRACE_NUM, TraceType.ClearAndWrite);
            }

            // The Bluetooth in-band screens' one trace type: an enum parameter at the clear/write member (the screens
            // label and restart by it).
            if (name == "BluetoothAcp" || name == "Ibsp" || name == "Ibem")
            {
                data["Trace Type"] = new Keysight.SA.Data.EnumParameter(typeof(TraceType)) { Value = TraceType.WriteData };

                // Their RF envelope's Y reference position: an enum parameter over the reference positions, at the top
                // (where the envelope places the reference level when it has no position).
                data["YRefPosition_RF"] = new Keysight.SA.Data.EnumParameter(typeof(Agilent.SA.Types.YRefPosition)) { Value = Agilent.SA.Types.YRefPosition.Top };

                // What their metrics table reads as present: the channel number (a double parameter), the number of
                // exceptions (an int), and the results beside the reference power, as plain parameters of their kind:
                // the powers 1 MHz off the channel (ACP, in-band emissions), or the relative powers 500 kHz off it and the
                // guard position, time offset and measurement time (in-band spurious).
                data["ChannelNum"] = new Keysight.SA.Data.DoubleParameter();
                data["MaxNumOfExceptions"] = new IntParameter();
                if (name == "Ibsp")
                {
                    data["MaxPos500kHzTxPower"] = new Keysight.SA.Data.RelativeAmplitudeParameter();
                    data["MaxNeg500kHzTxPower"] = new Keysight.SA.Data.RelativeAmplitudeParameter();
                    data["GuardPosition"] = new TimeParameter();
                    data["TimeOffset"] = new TimeParameter();
                    data["MeasTime"] = new TimeParameter();
                }
                else
                {
                    data["MaxPos1MHzTxPower"] = new Keysight.SA.Data.AmplitudeParameter();
                    data["MaxNeg1MHzTxPower"] = new Keysight.SA.Data.AmplitudeParameter();
                }
            }
        });
    }
}
