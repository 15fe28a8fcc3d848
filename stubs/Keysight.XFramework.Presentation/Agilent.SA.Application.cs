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
    public enum CalPort
    {
        I = 0,
        IBar = 1,
        IBarPort = 2,
        IPort = 3,
        Isolation = 4,
        Q = 5,
        QBar = 6,
        QBarPort = 7,
        QPort = 8,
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
        public static bool EscLicensed => false;
        public static bool SteppedTgLicensed => false;
        public static bool SweptTgLicensed => false;
        public static dynamic TgType { get; set; } = "TgType";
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
        public static global::Keysight.XFramework.Common.ResourceString Common_PulseNotFound { get; set; } = "Common_PulseNotFound";
        public static global::Keysight.XFramework.Common.ResourceString MsgAreYouSure { get; set; } = "MsgAreYouSure";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteAllCorrections { get; set; } = "MsgDeleteAllCorrections";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteAllDisturbances { get; set; } = "MsgDeleteAllDisturbances";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteAllSignal { get; set; } = "MsgDeleteAllSignal";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteCorrection { get; set; } = "MsgDeleteCorrection";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteDevice { get; set; } = "MsgDeleteDevice";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteExtLO { get; set; } = "MsgDeleteExtLO";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteLimit { get; set; } = "MsgDeleteLimit";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteMarkSignal { get; set; } = "MsgDeleteMarkSignal";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeletePwrMeter { get; set; } = "MsgDeletePwrMeter";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteSignal { get; set; } = "MsgDeleteSignal";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteSignalListStartSeqWarn { get; set; } = "MsgDeleteSignalListStartSeqWarn";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteSignalListStartWarn { get; set; } = "MsgDeleteSignalListStartWarn";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteSignalListWarn { get; set; } = "MsgDeleteSignalListWarn";
        public static global::Keysight.XFramework.Common.ResourceString MsgDeleteUnMarkSignal { get; set; } = "MsgDeleteUnMarkSignal";
        public static global::Keysight.XFramework.Common.ResourceString MsgLimitIsOff { get; set; } = "MsgLimitIsOff";
        public static global::Keysight.XFramework.Common.ResourceString MsgLimitIsRequired { get; set; } = "MsgLimitIsRequired";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigDeleteUserCal { get; set; } = "MsgNfigDeleteUserCal";
        public static string MsgNfigManCalColdPgb { get; set; } = "MsgNfigManCalColdPgb";
        public static string MsgNfigManCalColdSource { get; set; } = "MsgNfigManCalColdSource";
        public static string MsgNfigManCalComplete { get; set; } = "MsgNfigManCalComplete";
        public static string MsgNfigManCalHotPgb { get; set; } = "MsgNfigManCalHotPgb";
        public static string MsgNfigManCalHotSource { get; set; } = "MsgNfigManCalHotSource";
        public static string MsgNfigManMeasColdPgb { get; set; } = "MsgNfigManMeasColdPgb";
        public static string MsgNfigManMeasColdSource { get; set; } = "MsgNfigManMeasColdSource";
        public static string MsgNfigManMeasComplete { get; set; } = "MsgNfigManMeasComplete";
        public static string MsgNfigManMeasHotPgb { get; set; } = "MsgNfigManMeasHotPgb";
        public static string MsgNfigManMeasHotSource { get; set; } = "MsgNfigManMeasHotSource";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigManualCal { get; set; } = "MsgNfigManualCal";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigManualCalUsbPaNotRequired { get; set; } = "MsgNfigManualCalUsbPaNotRequired";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigManualCalUsbPaRequired { get; set; } = "MsgNfigManualCalUsbPaRequired";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigOptPresel { get; set; } = "MsgNfigOptPresel";
        public static string MsgNfigOptPreselProgressBar { get; set; } = "MsgNfigOptPreselProgressBar";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigProfileCalInProgress { get; set; } = "MsgNfigProfileCalInProgress";
        public static string MsgNfigProfileCalPending { get; set; } = "MsgNfigProfileCalPending";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigProfileCalPgb { get; set; } = "MsgNfigProfileCalPgb";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigProfileCalUsbPaNotRequiredInProgress { get; set; } = "MsgNfigProfileCalUsbPaNotRequiredInProgress";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigProfileCalUsbPaRequiredInProgress { get; set; } = "MsgNfigProfileCalUsbPaRequiredInProgress";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigUserCal { get; set; } = "MsgNfigUserCal";
        public static string MsgNfigUserCalIntCalOn { get; set; } = "MsgNfigUserCalIntCalOn";
        public static string MsgNfigUserCalIntCalOnUsbPaNotRequired { get; set; } = "MsgNfigUserCalIntCalOnUsbPaNotRequired";
        public static string MsgNfigUserCalIntCalOnUsbPaRequired { get; set; } = "MsgNfigUserCalIntCalOnUsbPaRequired";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigUserCalPgbApplyCalOff { get; set; } = "MsgNfigUserCalPgbApplyCalOff";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigUserCalPgbApplyCalOn { get; set; } = "MsgNfigUserCalPgbApplyCalOn";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigUserCalUsbPaNotRequired { get; set; } = "MsgNfigUserCalUsbPaNotRequired";
        public static global::Keysight.XFramework.Common.ResourceString MsgNfigUserCalUsbPaRequired { get; set; } = "MsgNfigUserCalUsbPaRequired";
        public static global::Keysight.XFramework.Common.ResourceString MsgPvtContMeas { get; set; } = "MsgPvtContMeas";
        public static global::Keysight.XFramework.Common.ResourceString MsgRestoreInputOutputWarn { get; set; } = "MsgRestoreInputOutputWarn";
        public static global::Keysight.XFramework.Common.ResourceString MsgRestoreModeWarn { get; set; } = "MsgRestoreModeWarn";
        public static global::Keysight.XFramework.Common.ResourceString MsgXAxisUnit { get; set; } = "MsgXAxisUnit";
        public static global::Keysight.XFramework.Common.ResourceString NeedToRunFullRangeAnalysisBeforeSavingMeasurementData { get; set; } = "NeedToRunFullRangeAnalysisBeforeSavingMeasurementData";
        public MessageResource() { }
    }
}
