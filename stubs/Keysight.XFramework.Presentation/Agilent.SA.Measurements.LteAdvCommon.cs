// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.LteAdvCommon, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.LteAdvCommon
{
    public partial interface ILteAdvParameterSetSerializer
    {
        bool RecallComponentCarriersSetupFile(int numComponentCarriers, int carrier, string fullFileName, bool p3);
        void SetConfiguration();
    }
    public partial class LteAdvEntireCarrierInfo
    {
        public static double SubBlockBw(int p0) => default;
        public static double SubBlockCenterFreq(int p0) => default;
        public static dynamic SubBlockGap(int p0) => default;
        public static dynamic LteAdvCarrierInfoList { get; set; }
        public static dynamic RFBW { get; set; }
        public static dynamic RFBWCenterFrequency { get; set; }
        public LteAdvEntireCarrierInfo() { }
    }
}
