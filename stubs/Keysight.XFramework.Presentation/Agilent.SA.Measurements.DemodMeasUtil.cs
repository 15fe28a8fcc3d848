// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.DemodMeasUtil, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.DemodMeasUtil
{
    public partial class WcdmaCommonUtil
    {
        public static void AllocateArray<T>(ref T[] x, int num) { x = new T[num]; }
        public static short CalcBarValue(int mAX_CODE_LEVEL_UPLINK, int p1) => default;
        public static void CopyToArray<T>(object source, ref T[] traceArray) { traceArray = global::Keysight.XFramework.Common.ArrayCopy.ToArray(source, traceArray); }
        public static void CopyToArrayNoAllocate(dynamic value, float[] p1) { }
        public static dynamic CreateCodeInfo(double[] p0, int p1) => default;
        public static dynamic CreateIqPartInfo(double p0) => default;
        public static string GenChannelInfoText(int codeLevel, dynamic code) => default;
        public static double GetAbsMaximum(float[] iTrace) => default;
        public static int GetChipsPerSymbolByCodeLevel(dynamic value) => default;
        public static dynamic GetCodeLevel(int p0) => default;
        public static int GetCodeNumber(int codeIndex, int symbolRate, int bASE_SYMBOL_RATE_WCDMA_DOWNLINK) => default;
        public static dynamic GetMaxMagnitude(float[] iTrace, float[] qTrace) => default;
        public static int GetNumberOfSymbolPerSlot(int chipRate) => default;
        public static void NormalizeVector(float p0, float[] iTrace, float[] qTrace) { }
        public WcdmaCommonUtil() { }
    }
}
