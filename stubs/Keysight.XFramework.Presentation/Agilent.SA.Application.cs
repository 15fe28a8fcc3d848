// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Application, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Application
{
    public partial class BbiqCableCalibrator
    {
        public virtual void PerformCalibration() { }
        public virtual void Reset() { }
        public virtual void SetPreviousCalibration() { }
        public virtual dynamic CalibrationCompleted { get; set; }
        public virtual dynamic CurrentPort { get; set; }
        public BbiqCableCalibrator() { }
    }
    public partial class CalPort
    {
        public static dynamic I { get; set; }
        public static dynamic IBar { get; set; }
        public static dynamic IBarPort { get; set; }
        public static dynamic IPort { get; set; }
        public static dynamic Isolation { get; set; }
        public static dynamic Q { get; set; }
        public static dynamic QBar { get; set; }
        public static dynamic QBarPort { get; set; }
        public static dynamic QPort { get; set; }
        public CalPort() { }
    }
    public partial class Core
    {
        public Core() { }
        public partial class Manager
        {
            public Manager() { }
        }
    }
    public partial class EscUtils
    {
        public static void DeleteSource() { }
        public static bool IsGpibAvailable() => default;
        public static void ScanSources(string p0, dynamic usb, bool p2) { }
        public static void SelectSource() { }
        public static void UpdateSourceListParameters(bool p0) { }
        public static void UpdateSourceVerifyState() { }
        public static global::System.Action DoSourcePreset { get; set; }
        public static bool EscLicensed { get; set; }
        public static bool SteppedTgLicensed { get; set; }
        public static bool SweptTgLicensed { get; set; }
        public static dynamic TgType { get; set; }
        public EscUtils() { }
    }
    public partial interface IApplication
    {
        dynamic CurrentMeasurement { get; }
    }
    public partial interface IMeasurement
    {
        dynamic AverageCounter { get; }
        dynamic AverageState { get; }
        bool IsCounterSurpassed { get; }
        dynamic ParentApplication { get; }
    }
    public partial class MessageResource
    {
        public static dynamic Common_PulseNotFound { get; set; }
        public static dynamic MsgAreYouSure { get; set; }
        public static dynamic MsgDeleteAllCorrections { get; set; }
        public static dynamic MsgDeleteAllDisturbances { get; set; }
        public static dynamic MsgDeleteAllSignal { get; set; }
        public static dynamic MsgDeleteCorrection { get; set; }
        public static dynamic MsgDeleteDevice { get; set; }
        public static dynamic MsgDeleteExtLO { get; set; }
        public static dynamic MsgDeleteLimit { get; set; }
        public static dynamic MsgDeleteMarkSignal { get; set; }
        public static dynamic MsgDeletePwrMeter { get; set; }
        public static dynamic MsgDeleteSignal { get; set; }
        public static dynamic MsgDeleteSignalListStartSeqWarn { get; set; }
        public static dynamic MsgDeleteSignalListStartWarn { get; set; }
        public static dynamic MsgDeleteSignalListWarn { get; set; }
        public static dynamic MsgDeleteUnMarkSignal { get; set; }
        public static dynamic MsgLimitIsOff { get; set; }
        public static dynamic MsgLimitIsRequired { get; set; }
        public static dynamic MsgNfigDeleteUserCal { get; set; }
        public static string MsgNfigManCalColdPgb { get; set; }
        public static string MsgNfigManCalColdSource { get; set; }
        public static string MsgNfigManCalComplete { get; set; }
        public static string MsgNfigManCalHotPgb { get; set; }
        public static string MsgNfigManCalHotSource { get; set; }
        public static string MsgNfigManMeasColdPgb { get; set; }
        public static string MsgNfigManMeasColdSource { get; set; }
        public static string MsgNfigManMeasComplete { get; set; }
        public static string MsgNfigManMeasHotPgb { get; set; }
        public static string MsgNfigManMeasHotSource { get; set; }
        public static dynamic MsgNfigManualCal { get; set; }
        public static dynamic MsgNfigManualCalUsbPaNotRequired { get; set; }
        public static dynamic MsgNfigManualCalUsbPaRequired { get; set; }
        public static dynamic MsgNfigOptPresel { get; set; }
        public static string MsgNfigOptPreselProgressBar { get; set; }
        public static dynamic MsgNfigProfileCalInProgress { get; set; }
        public static string MsgNfigProfileCalPending { get; set; }
        public static dynamic MsgNfigProfileCalPgb { get; set; }
        public static dynamic MsgNfigProfileCalUsbPaNotRequiredInProgress { get; set; }
        public static dynamic MsgNfigProfileCalUsbPaRequiredInProgress { get; set; }
        public static dynamic MsgNfigUserCal { get; set; }
        public static string MsgNfigUserCalIntCalOn { get; set; }
        public static string MsgNfigUserCalIntCalOnUsbPaNotRequired { get; set; }
        public static string MsgNfigUserCalIntCalOnUsbPaRequired { get; set; }
        public static dynamic MsgNfigUserCalPgbApplyCalOff { get; set; }
        public static dynamic MsgNfigUserCalPgbApplyCalOn { get; set; }
        public static dynamic MsgNfigUserCalUsbPaNotRequired { get; set; }
        public static dynamic MsgNfigUserCalUsbPaRequired { get; set; }
        public static dynamic MsgPvtContMeas { get; set; }
        public static dynamic MsgRestoreInputOutputWarn { get; set; }
        public static dynamic MsgRestoreModeWarn { get; set; }
        public static dynamic MsgXAxisUnit { get; set; }
        public static dynamic NeedToRunFullRangeAnalysisBeforeSavingMeasurementData { get; set; }
        public MessageResource() { }
    }
}
