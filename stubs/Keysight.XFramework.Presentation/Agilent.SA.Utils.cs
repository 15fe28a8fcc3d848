// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Utils, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Utils
{
    public partial class AssertUtil
    {
        public static void DebugAssert(string p0) { }
        public static void DebugAssert(string p0, bool p1, string message, string stackTrace) { }
        public static void DebugAssert(string text, bool p1) { }
        public static void DebugAssert(string p0, bool p1, string p2, string p3, dynamic p4) { }
        public static void DebugAssert(string p0, bool p1, dynamic p2) { }
        public AssertUtil() { }
    }
    public partial class ControlsHelper
    {
        public static dynamic MeasureStringSize(global::System.Drawing.Graphics g, string excursionAnnotation, dynamic excursionFont) => default;
        public ControlsHelper() { }
    }
    public partial class EnumUtils
    {
        public static dynamic GetGuiName(dynamic normal, dynamic valueAsString) => default;
        public static dynamic GetGuiName(dynamic key) => default;
        public static dynamic GetPanelViewLongLabel(dynamic class_0) => default;
        public static dynamic GetPanelViewShortLabel(dynamic lTE_1_4_MHz) => default;
        public static dynamic GetScpiName(global::Agilent.SA.Types.WLANRadioStandard p0) => default;
        public EnumUtils() { }
    }
    public partial class ExtMixUtil
    {
        public static dynamic GetSelectedMixerSupplementalText(dynamic data, bool p1) => string.Empty;
        public static global::Keysight.XFramework.Presentation.MixerSetup GetUIMixerSetup() => new global::Keysight.XFramework.Presentation.MixerSetup();
        public static dynamic GetUSBMixerConnectionText(dynamic data) => string.Empty;
        public static bool IsUsbMixer(dynamic data) => default;
        public ExtMixUtil() { }
    }
    public partial class IoUtils
    {
        public static dynamic AuxIFOutSecondIFFreqText(dynamic data) => default;
        public static bool AuxIfOutSelectionIsAvailable(global::Keysight.XFramework.Presentation.AuxIFOutMode i) => default;
        public static global::System.DateTime ConvertCalTime(dynamic value) => default;
        public static bool FeGainAvailable() => default;
        public static dynamic FindIfbwParameter(dynamic data) => default;
        public static bool FourFullDuplexRFIOAvailable(global::System.Collections.Hashtable pdb) => default;
        public static dynamic GetVoltsSqToDbmForInput() => default;
        public static bool ZeroSpanAvailable() => default;
        public static bool AmpCorrectionAvailable { get; set; }
        public static bool AnalogOutIsAvailable { get; set; }
        public static bool AudioInputIsLicensed => false;
        public static bool AuxIFOutHwIsAvailable { get; set; }
        public static bool BbiqIsLicensed => false;
        public static bool CorrectionGroupIsAvailable { get; set; }
        public static bool DemodAudioIsAvailable { get; set; }
        public static bool ExternalRefLockBwIsAvailable { get; set; }
        public static bool ExtIFOutIsAvailable { get; set; }
        public static bool ExtMixerIsLicensed => false;
        public static bool IF2OutIsAvailable { get; set; }
        public static bool IFGainIsAvailable { get; set; }
        public static dynamic InputPortValue { get; set; }
        public static bool IsEmbeddedMpa { get; set; }
        public static bool IsIfioAsRfio { get; set; }
        public static dynamic IsLOCanSweep { get; set; }
        public static bool LinVideoIsAvailable { get; set; }
        public static bool LogVideoIsAvailable { get; set; }
        public static bool MPAdapterIsLicensed => false;
        public static bool RF2Selected { get; set; }
        public static dynamic RFCalibratorIsAvailable { get; set; }
        public static bool RFInputPowerRangingAvailable { get; set; }
        public IoUtils() { }
    }
    /// <summary>Plain stand-in for the instrument's licence checks: with no licence server here, nothing is licensed.</summary>
    public partial class LicenseUtil
    {
        public static object GetLicenseInfo(string p0) => p0 == "ExternalDigitizerControl" ? new global::Keysight.XFramework.Presentation.ExternalDigitizerControl() : null;
        public static bool IsFeatureLicensed(string p0) => false;
        public static dynamic InstrumentProductFamily { get; set; }
        public static bool InstrumentSupportsInternalSource { get; set; }
        public static bool IsDiskAccessAllowed => false;
        public LicenseUtil() { }
    }
    public enum MarkerWingType
    {
        Density = 0,
        Noise = 1,
        None = 2,
        Off = 3,
        Power = 4,
    }
    public partial class NativeArray<T0> : global::System.Collections.IList
    {
        void global::System.Collections.ICollection.CopyTo(global::System.Array array, int index) { }
        int global::System.Collections.ICollection.Count { get => default; }
        bool global::System.Collections.ICollection.IsSynchronized { get => default; }
        object global::System.Collections.ICollection.SyncRoot { get => default; }
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return default; }
        int global::System.Collections.IList.Add(object value) { return default; }
        void global::System.Collections.IList.Clear() { }
        bool global::System.Collections.IList.Contains(object value) { return default; }
        int global::System.Collections.IList.IndexOf(object value) { return default; }
        void global::System.Collections.IList.Insert(int index, object value) { }
        bool global::System.Collections.IList.IsFixedSize { get => default; }
        bool global::System.Collections.IList.IsReadOnly { get => default; }
        void global::System.Collections.IList.Remove(object value) { }
        void global::System.Collections.IList.RemoveAt(int index) { }
        object global::System.Collections.IList.this[int index] { get => default; set { } }
        public NativeArray(int lengthAfterDecimation) { }
        public virtual object At(int i) => default;
        public virtual void Dispose() { }
        public virtual dynamic Handle { get; set; }
        public virtual dynamic Length { get; set; }
        public NativeArray() { }
    }
    public partial class SaveRecallHelper
    {
        public static dynamic GetDataDefaultDirectory(dynamic scpiName) => default;
        public SaveRecallHelper() { }
    }
}
