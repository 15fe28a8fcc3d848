// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Presentation, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework.Presentation
{
    /// <summary>Whether a slot number is absolute (typed further in place: an engine enum, which the power control slot phase metrics cast an enumerated parameter's value to).</summary>
    public enum AbsRelEnum
    {
        Abs = 0,
    }
    public enum ACDCPresetState
    {
        Factory = 0,
        Legacy = 1,
        User = 2,
    }
    public partial class AcpNames
    {
        public static string MarkerBandLeft { get; set; } = "MarkerBandLeft";
        public static string MarkerBandRight { get; set; } = "MarkerBandRight";
        public static string MarkerBandSpan { get; set; } = "MarkerBandSpan";
        public static string MarkerFunctionType { get; set; } = "MarkerFunctionType";
        public AcpNames() { }
    }
    public partial class Acpr
    {
        public enum FilterBW
        {
            Minus3dB = 0,
            Minus6dB = 1,
        }
        public Acpr() { }
        public enum MeasurementType
        {
            ModifiedAcpr = 0,
            Psd = 1,
        }
    }
    public partial class AcprMarkerParamStateFactory
    {
        public AcprMarkerParamStateFactory() { }
        public enum MarkerTraceEnum
        {
            Total = 0,
            Lower = 1,
            Upper = 2,
        }
    }
    public partial class AcprMeasurement
    {
        public static int TRACE_NUM { get; set; } = 3;
        public AcprMeasurement() { }
    }
    public partial class AcprNameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString SelectedTrace { get; set; } = "SelectedTrace";
        public static global::Keysight.XFramework.Common.ResourceString TraceUpdateArray { get; set; } = "TraceUpdateArray";
        public static global::Keysight.XFramework.Common.ResourceString TraceVisibleArray { get; set; } = "TraceVisibleArray";
        public AcprNameStrings() { }
    }
    public enum AcquisitionTech
    {
        Swept = 0,
        SweptSa = 0,
        Fft = 1,
        FFT = 1,
        FftSa = 1,
        Vbw = 2,
    }
    public partial class ActionStr
    {
        public static string SaveRecallAction { get; } = "SaveRecallAction";
    }
    public partial class ActionUndoRedoItem
    {
        public ActionUndoRedoItem(object currentMeasurement, string p1, global::System.Func<string> labelFunc, global::System.Action invokeAction) { }
        public ActionUndoRedoItem() { }
    }
    public partial class ActiveChild
    {
        public static dynamic Value { get; set; }
        public ActiveChild() { }
    }
    public partial class ADemodLimit
    {
        public virtual bool Changed { get; set; }
        public virtual dynamic LimitLineXDisplay { get; set; }
        public virtual dynamic LimitLineYDisplay { get; set; }
        public virtual bool On { get; set; }
        public virtual bool Upper { get; set; }
        public ADemodLimit() { }
    }
    public partial class ADemodLimitHandler
    {
        public virtual global::Keysight.XFramework.Presentation.ADemodLimit this[int i] { get => default; set { } }
        public virtual int NumLimits { get; set; }
        public ADemodLimitHandler() { }
    }
    public partial class ADemodMeasurement
    {
        public virtual void SetLimitHandler(int i, dynamic on) { }
        public virtual global::Keysight.XFramework.Presentation.ADemodLimitHandler LimitHandler { get; set; } = new global::Keysight.XFramework.Presentation.ADemodLimitHandler();
        public ADemodMeasurement(string name) : base(name) { }
    }
    /// <summary>
    /// The engine's analog demod result tables (typed further in place; plain stand-in: it computes none): each table's
    /// rows are the ones a caller holds in <see cref="Tables"/> under the table's name (none until then), a row's cells
    /// being its header and then its values (the right tables' average, max hold, relative average and relative max
    /// hold; the FM stereo main table's columns).
    /// </summary>
    public partial class ADemodResultUtils
    {
        /// <summary>The rows of each table, by its name (TopLeft, TopRight, Right, Left, Main, LeftCarrier, RightCarrier, BasicInfo, Bler, ProgramItem, RadioText, Time).</summary>
        public static global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string[]>> Tables { get; } =
            new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string[]>>();
        private static int Count(string table) => Tables.TryGetValue(table, out var rows) ? rows.Count : 0;
        private static string Cell(string table, int row, int cell) =>
            Tables.TryGetValue(table, out var rows) && row >= 0 && row < rows.Count && cell < rows[row].Length ? rows[row][cell] : string.Empty;
        public static dynamic AdjustTimeUnit(double x) => default;
        public static string GetBasicInfoTableHeader() => string.Empty;
        public static int GetBasicInfoTableRowCount() => Count("BasicInfo");
        public static string GetBasicInfoTableRowHeader(int i) => Cell("BasicInfo", i, 0);
        public static string GetBasicInfoTableValues(int i, dynamic data) => Cell("BasicInfo", i, 1);
        public static int GetBlerTableRowCount() => Count("Bler");
        public static string GetBlerTableRowHeader(int i) => Cell("Bler", i, 0);
        public static string GetBlerTableValues(int i, dynamic data) => Cell("Bler", i, 1);
        public static void GetDemodWaveformTraceToDisplay(global::Agilent.SA.Types.DemodType p0, dynamic data, ref global::Keysight.SA.Data.SAListParameter<float> demodDataY, ref global::Keysight.SA.Data.SAListParameter<float> demodMaxDataY, ref global::Keysight.SA.Data.SAListParameter<float> demodMinDataY, ref global::Keysight.SA.Data.SAListParameter<float> demodAvgDataY) { }
        public static string GetLeftCarrierTableMetricsValues(int i, dynamic data, global::Agilent.SA.Types.DemodType fMStereo) => Cell("LeftCarrier", i, 1);
        public static int GetLeftTableRowCount(global::Agilent.SA.Types.DemodType mPXMetrics, int p1, dynamic data) => Count("Left");
        public static string GetLeftTableRowHeader(int i, global::Agilent.SA.Types.DemodType mPXMetrics, int p2, dynamic data) => Cell("Left", i, 0);
        public static string GetLeftTableValues(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics, int p3) => Cell("Left", i, 1);
        public static string GetMainTableMetricsValues(int i, int p1, dynamic data, global::Agilent.SA.Types.DemodType fMStereo) => Cell("Main", i, 1 + p1);
        public static string GetProgramItemTableHeader() => string.Empty;
        public static int GetProgramItemTableRowCount() => Count("ProgramItem");
        public static string GetProgramItemTableRowHeader(int i) => Cell("ProgramItem", i, 0);
        public static string GetProgramItemTableValues(int i, dynamic data) => Cell("ProgramItem", i, 1);
        public static string GetRadioTextTableHeader() => string.Empty;
        public static int GetRadioTextTableRowCount() => Count("RadioText");
        public static string GetRadioTextTableRowHeader(int i) => Cell("RadioText", i, 0);
        public static string GetRadioTextTableValues(int i, dynamic data) => Cell("RadioText", i, 1);
        public static string GetRightCarrierTableMetricsValues(int i, dynamic data, global::Agilent.SA.Types.DemodType fMStereo) => Cell("RightCarrier", i, 1);
        public static string GetRightTableAverageResults(int i, dynamic data, global::Agilent.SA.Types.DemodType p2) => Cell("Right", i, 1);
        public static string GetRightTableAverageResultsAbs(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics, int p3) => Cell("Right", i, 1);
        public static string GetRightTableAverageResultsRel(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics, int p3) => Cell("Right", i, 3);
        public static string GetRightTableHeader(dynamic mPXMetrics, dynamic data) => string.Empty;
        public static string GetRightTableMaxholdResults(int i, dynamic data, global::Agilent.SA.Types.DemodType p2) => Cell("Right", i, 2);
        public static string GetRightTableMaxholdResultsAbs(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics, int p3) => Cell("Right", i, 2);
        public static string GetRightTableMaxholdResultsRel(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics, int p3) => Cell("Right", i, 4);
        public static int GetRightTableRowCount(dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics) => Count("Right");
        public static string GetRightTableRowHeader(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics) => Cell("Right", i, 0);
        public static string GetTimeTableHeader() => string.Empty;
        public static int GetTimeTableRowCount() => Count("Time");
        public static string GetTimeTableRowHeader(int i) => Cell("Time", i, 0);
        public static string GetTimeTableValues(int i, dynamic data) => Cell("Time", i, 1);
        public static int GetTopLeftTableRowCount(global::Agilent.SA.Types.DemodType mPXMetrics) => Count("TopLeft");
        public static string GetTopLeftTableRowHeader(int i, global::Agilent.SA.Types.DemodType mPXMetrics) => Cell("TopLeft", i, 0);
        public static string GetTopLeftTableValues(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics) => Cell("TopLeft", i, 1);
        public static int GetTopRightTableRowCount(global::Agilent.SA.Types.DemodType mPXMetrics) => Count("TopRight");
        public static string GetTopRightTableRowHeader(int i, global::Agilent.SA.Types.DemodType mPXMetrics) => Cell("TopRight", i, 0);
        public static string GetTopRightTableValues(int i, dynamic data, global::Agilent.SA.Types.DemodType mPXMetrics) => Cell("TopRight", i, 1);
        public ADemodResultUtils() { }
    }
    public enum ADemodViews
    {
        AfSpectrum = 0,
        AfSpectrumMarkerTable = 1,
        DemodWaveform = 2,
        DemodWaveformMarkerTable = 3,
        DemodWfm = 4,
        Quad = 5,
        RfSpectrum = 6,
        RfSpectrumMarkerTable = 7,
        TransientAnalysis = 8,
    }
    public enum ADemodViews_Stereo
    {
        Left = 0,
        Mono = 1,
        NumericResults = 2,
        Quad = 3,
        RDS = 4,
        Right = 5,
        Stereo = 6,
    }
    public enum AdjustAttenType
    {
        GainCompression = 0,
        MinimumMixerLevel = 1,
    }
    public partial class AdvEvmDefaults
    {
        public const int DefaultDlNBIoTDecodedUserCount = 0;
    }
    public partial class AfSpectrumUnitFM
    {
        public static dynamic dBHz { get; set; }
        public static dynamic DbHz { get; set; }
        public static dynamic Hz { get; set; }
        public static global::Keysight.XFramework.Presentation.AfSpectrumUnitFM LogPPhd { get; set; }
        public static dynamic Tsl { get; set; }
        public static dynamic Watt { get; set; }
        public AfSpectrumUnitFM() { }
    }
    public partial class AggregatingPanelViewModel<T0> : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public AggregatingPanelViewModel(object p0, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(p0, parent, viewLocator, serviceContext) { }
        public virtual void Initialize() { }
        public virtual global::Keysight.XFramework.Presentation.LocalBoolValue Navigable { get; set; } = new global::Keysight.XFramework.Presentation.LocalBoolValue("Navigable") { Default = true };
        public AggregatingPanelViewModel() { }
    }
    public partial class AllocationIndex
    {
        public AllocationIndex() { }
    }
    public partial class Ampcor
    {
        public virtual dynamic Spectrum { get; set; }
        public Ampcor() { }
    }
    public partial class AmpcorGroupUtil
    {
        public static bool PromptBreakMessage(dynamic dataDictionary, dynamic resumeScan, dynamic stopScan) => default;
        public AmpcorGroupUtil() { }
    }
    public partial class AmpcorHandler : global::Keysight.XFramework.Presentation.IAmpcorHandler
    {
        public AmpcorHandler(object ampcorDefaultNumber) { }
        public AmpcorHandler() { }
        void global::Keysight.XFramework.Presentation.IAmpcorHandler.SetNumPointsAll(int numberOfSweepPointsAmpCor) { }
        bool global::Keysight.XFramework.Presentation.IAmpcorHandler.ApplyCorrections { get => default; set { } }
        dynamic global::Keysight.XFramework.Presentation.IAmpcorHandler.this[int i] { get => default; set { } }
    }
    public partial class AmpcorPhysicsUtil
    {
        public static dynamic AmpcorDefaultNumber { get; set; }
        public AmpcorPhysicsUtil() { }
    }
    public partial class AmplitudeDomain
    {
        public AmplitudeDomain() { }
    }
    public partial class AmplitudeParamFactory
    {
        public static global::System.Collections.Generic.List<dynamic> RatioTable { get; set; } = new global::System.Collections.Generic.List<dynamic>();
        public AmplitudeParamFactory() { }
    }
    public enum AmplitudeTraceUnit
    {
        lgVolt = 0,
        Power = 1,
        Volt = 2,
        Voltage = 3,
        Watt = 4,
    }
    public partial class AmplitudeUnitConverter
    {
        public AmplitudeUnitConverter(object p0) { }
        public virtual string FormattedValue { get; set; }
        public virtual dynamic Value { get; set; }
        public AmplitudeUnitConverter() { }
    }
    public partial class AnalogOutMode
    {
        public static global::Keysight.XFramework.Presentation.AnalogOutMode DemodAudio { get; set; }
        public static global::Keysight.XFramework.Presentation.AnalogOutMode LinVideo { get; set; }
        public static global::Keysight.XFramework.Presentation.AnalogOutMode Log { get; set; }
        public static global::Keysight.XFramework.Presentation.AnalogOutMode LogIfLin { get; set; }
        public static global::Keysight.XFramework.Presentation.AnalogOutMode LogIfLog { get; set; }
        public static global::Keysight.XFramework.Presentation.AnalogOutMode LogVideo { get; set; }
        public AnalogOutMode() { }
    }
    public partial class AnalogOutPresetState
    {
        public AnalogOutPresetState() { }
    }
    public partial class AnalysisRegionReference
    {
        public AnalysisRegionReference() { }
    }
    public partial class AnnotationPanelViewModelEx : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        protected virtual global::System.Type ViewType { get; set; }
        public AnnotationPanelViewModelEx(global::Agilent.SA.Vsa.IViewDataEx viewData, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void Initialize() { }
        public AnnotationPanelViewModelEx() { }
    }
    public partial class AnnotationUtilities
    {
        public AnnotationUtilities(object data, int p1) { }
        public virtual dynamic GetRrcFilterAnnotation(dynamic rrcFilterState, dynamic rrcFilterAuto, dynamic rrcFilterAlpha) => default;
        public AnnotationUtilities() { }
    }
    public partial class AntennaCount
    {
        public AntennaCount() { }
    }
    public enum AntennaUnit
    {
        A_m = 0,
        dBG = 1,
        Dbm = 2,
        Dbmhz_Type2 = 3,
        Dbmhz_Type3 = 4,
        dBmV = 5,
        dBpT = 6,
        dBuA = 7,
        dBuAperM = 8,
        dBuVperM = 9,
        N_C = 10,
        none = 11,
        S_m = 12,
        T = 13,
        UvPerAmp = 14,
        UvPerM = 15,
        UvPerMhz = 16,
        V_m = 17,
    }
    public partial class ApdImportExportDataType
    {
        public static global::Keysight.XFramework.Presentation.ApdImportExportDataType AllData { get; set; }
        public static dynamic Signals { get; set; }
        public ApdImportExportDataType() { }
    }
    public partial class ArbFileInformation
    {
        public virtual dynamic FileName { get; set; }
        public virtual dynamic Header { get; set; }
        public virtual dynamic LicenseState { get; set; }
        public ArbFileInformation() { }
    }
    public enum ArbTriggerSource
    {
        ExternalTrig2 = 0,
        ExternalTrig4 = 1,
    }
    public partial class ArbTriggerType
    {
        public static global::Keysight.XFramework.Presentation.ArbTriggerType ArbSegmentAdvanceTrigger { get; set; }
        public static global::Keysight.XFramework.Presentation.ArbTriggerType ContinuousSweep { get; set; }
        public static global::Keysight.XFramework.Presentation.ArbTriggerType Single { get; set; }
        public ArbTriggerType() { }
    }
    public enum ArbWaveformLicenseState
    {
        InLicenseSlot = 0,
        Licensed = 1,
        NotLicensed = 2,
        NotRequired = 3,
    }
    public partial class AttenParamFactory
    {
        public static void DoAdjustAttenForMinClip(dynamic currentMeasurement) { }
        public AttenParamFactory() { }
    }
    public enum AttenStepSelect
    {
        Standard1dbSteps = 0,
        Standard5dbSteps = 1,
    }
    public partial class AudioMeasurement
    {
        public virtual bool GetAdcOverRange() => default;
        public virtual dynamic GetAudioAverageCounter() => default;
        public virtual dynamic GetAutorangeState() => default;
        public virtual dynamic GetBebopInitWarning() => default;
        public virtual dynamic GetBebopWarning() => default;
        public virtual dynamic GetCaptureTime() => default;
        public virtual dynamic GetCurrentMeas() => default;
        public virtual dynamic GetDecimation() => default;
        public virtual dynamic GetDistortionResultFromBebop() => default;
        public virtual bool GetFirOutOfRange() => default;
        public virtual dynamic GetFrequencyResultFromBebop() => default;
        public virtual dynamic GetLevelResultFromBebop() => default;
        public virtual dynamic GetMacAudioRange() => default;
        public virtual dynamic GetMacMeasMode() => default;
        public virtual dynamic GetNumOfPoints() => default;
        public virtual dynamic GetSamplingRate() => default;
        public virtual bool GetSigHi() => default;
        public virtual bool GetSigLow() => default;
        public virtual dynamic GetSinadDbResult() => default;
        public virtual dynamic AudioConversionHandler { get; set; }
        public virtual dynamic NumOfMacComplete { get; set; }
        public AudioMeasurement(string name) : base(name) { }
    }
    public enum AudioRange
    {
        Range_0 = 0,
        Range_1 = 1,
        Range_2 = 2,
        Range_3 = 3,
        Range_4 = 4,
    }
    public enum AutoAlignMode
    {
        All = 0,
        Auto = 1,
        Off = 2,
    }
    public enum AutoAlignType
    {
        Alert = 0,
        Auto = 1,
        AutoAlign = 2,
        Frequency = 3,
        Light = 4,
        Off = 5,
        Partial = 6,
    }
    public enum AutoMan
    {
        Auto = 0,
        Man = 1,
        Manual = 2,
    }
    public partial class AuxIFOutMode
    {
        public static global::Keysight.XFramework.Presentation.AuxIFOutMode Arbitrary_IF { get; set; }
        public static global::Keysight.XFramework.Presentation.AuxIFOutMode Second_IF { get; set; }
        public AuxIFOutMode() { }
    }
    public enum AverageTypePvTGsm
    {
        CaptureAverage = 0,
        Off = 1,
    }
    public enum AverageTypeTxp
    {
        Log = 0,
        Power = 1,
    }
    public partial class BaseColor
    {
        public BaseColor() { }
        public partial class Color
        {
            public Color() { }
        }
    }
    public partial class BbiqCalEventArgs
    {
        public virtual bool AllCalsFinished { get; set; }
        public BbiqCalEventArgs() { }
    }
    public enum BbiqGainRange
    {
        Bbiq0dB = 0,
        Bbiq12dB = 1,
        Bbiq18dB = 2,
        Bbiq6dB = 3,
        Gain_Eigth = 4,
        Gain_Half = 5,
        Gain_Peak = 6,
        Gain_Quarter = 7,
    }
    public partial class BBIQGainRangeDBmParameter
    {
        public static dynamic BbiqGainRangeToDBm(global::Keysight.XFramework.Presentation.BbiqGainRange rangeValue) => default;
        public BBIQGainRangeDBmParameter() { }
    }
    public partial class BbiqIProbeCalibrator : global::Keysight.XFramework.Presentation.BbiqProbeCalibrator
    {
        public BbiqIProbeCalibrator() { }
    }
    public partial class BbiqProbeCalibrator
    {
        public virtual event global::System.EventHandler<global::Keysight.XFramework.Presentation.BbiqCalEventArgs> CalibrationCompleted;
        public virtual void PerformCalibration() { }
        public virtual void Reset() { }
        public virtual void SetPreviousCalibration() { }
        public virtual dynamic CurrentPort { get; set; }
        public BbiqProbeCalibrator() { }
    }
    public partial class BbiqProbeCalType
    {
        public static dynamic I { get; set; }
        public static global::Keysight.XFramework.Presentation.BbiqProbeCalType ModeI { get; set; }
        public static global::Keysight.XFramework.Presentation.BbiqProbeCalType ModeQ { get; set; }
        public static dynamic Q { get; set; }
        public BbiqProbeCalType() { }
    }
    public partial class BbiqQProbeCalibrator : global::Keysight.XFramework.Presentation.BbiqProbeCalibrator
    {
        public BbiqQProbeCalibrator() { }
    }
    public enum BbiqSignalInput
    {
        Balanced = 0,
        Both = 1,
        Complex = 2,
        Differential = 3,
        I = 4,
        IQ = 5,
        Off = 6,
        Q = 7,
        Single = 8,
    }
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public partial class BindingAttribute : global::System.Attribute
    {
        public BindingAttribute() { }
    }
    public partial class BindingHelper
    {
        public static void BindEvent(global::Keysight.XFramework.Controls.View realView, string p1, dynamic clickEvent, global::System.Windows.RoutedEventHandler p3) { }
        public BindingHelper() { }
    }
    public enum BitsFormatType
    {
        Binary = 0,
        Dec = 1,
        Hex = 2,
    }
    public partial class BlankHardkeyPanelViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        protected virtual global::Keysight.XFramework.Common.Locator SelectionChanging(global::Keysight.XFramework.Common.Locator previousSelection) => default;
        public BlankHardkeyPanelViewModel(object meas, object parent, object viewLocator, object serviceContext, global::System.Action p4) : base(meas, parent, viewLocator, serviceContext) { }
        public BlankHardkeyPanelViewModel(object meas, object p1, object p2, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(meas, p1, p2, serviceContext) { }
        public BlankHardkeyPanelViewModel(object measurement, object p1, object p2, object serviceContext, object bandWidth) : base(measurement, p1, p2, serviceContext) { }
        public BlankHardkeyPanelViewModel(object measurement, object p1, object p2, object serviceContext, global::System.Func<dynamic> p4) : base(measurement, p1, p2, serviceContext) { Name.GetFunction = () => p4()?.ToString(); }
        public BlankHardkeyPanelViewModel() { }
    }
    public partial class BoolConverter
    {
        public BoolConverter(object annotBar_Pass, object annotBar_Fail) { }
        public BoolConverter() { }
    }
    public partial class BooleanKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString IsLongPulseTableAvailable { get; set; } = "IsLongPulseTableAvailable";
        public BooleanKeys() { }
    }
    public enum BPFilter
    {
        bpfAWeighted = 0,
        bpfCCIR1k = 1,
        bpfCCIR2k = 2,
        bpfCCIR64 = 3,
        bpfCCIRM17 = 4,
        bpfCCITT = 5,
        bpfCWeighted = 6,
        bpfOff = 7,
    }
    public enum BPFilter_Stereo
    {
        bpfAWeighted = 0,
        bpfCCITT = 1,
        bpfNone = 2,
    }
    public partial class BurstInfoType
    {
        public static implicit operator global::Keysight.XFramework.Presentation.BurstInfoType(int value) => default;
        public BurstInfoType() { }
    }
    public partial class BurstInfoType11ah
    {
        public static implicit operator global::Keysight.XFramework.Presentation.BurstInfoType11ah(int value) => default;
        public BurstInfoType11ah() { }
    }
    public partial class CachedResultValueEx : global::Keysight.XFramework.Presentation.ResultValueEx
    {
        public CachedResultValueEx() { }
    }
    public partial class CalculateUtil
    {
        public static string GetModSchemeInString(dynamic modScheme) => default;
        public static string GetModSchemeIQInString(dynamic modScheme) => default;
        public CalculateUtil() { }
    }
    public partial class Callback
    {
        public static dynamic HitTest(dynamic value) => default;
        public static dynamic HitTest(dynamic xMin, dynamic xMax) => default;
        public static bool PinchHitTest(dynamic leftValue, dynamic rightValue) => default;
        public static void SelectIndex(int p0) { }
        public static void SelectTableRow(int rowNo) { }
        public static void SetGateInfoValue(global::Keysight.SA.Data.GateInfoType p0, dynamic xValue) { }
        public static void SetUndoRedo() { }
        public static void StoreState() { }
        public static void UpdateCenterValue(dynamic positionValue, global::Keysight.SA.Data.GestureUndoRedoInfo p1) { }
        public static void UpdateValue(dynamic value) { }
        public static void UpdateValue(dynamic xValue, dynamic yValue) { }
        public static void UpdateWidthValue(dynamic ratio, global::Keysight.SA.Data.GestureUndoRedoInfo p1) { }
        public static bool Enable { get; set; }
        public static dynamic Orientation { get; set; }
        public Callback() { }
    }
    public partial class CalType
    {
        public static dynamic CalScaleNF { get; set; }
        public static global::Keysight.XFramework.Presentation.CalType Int { get; set; }
        public CalType() { }
    }
    public enum CaptureIntervalEnum
    {
        FullSlot = 0,
        PCG = 1,
        Preamble = 2,
        WithinSlot = 3,
    }
    public enum CarrierAllocationType
    {
        Standard = 0,
        Subblock = 1,
    }
    public enum CarrierConfigPreset
    {
        Lte10Carrier = 0,
        Lte5Carrier = 1,
        MsrLte20Carr = 2,
        MsrLte2Carr10MHz = 3,
        MsrLte2Carr5NC = 4,
        MsrLte4Carriers2NC = 5,
        MsrLte5Carr2NC = 6,
        MsrLteFdd5Carr5NC = 7,
        MsrTC4Lte10Carr2NC = 8,
        MsrTC4Lte10Carrier = 9,
        MsrTC4Lte20Carr = 10,
        MsrTC4Lte3Carr5NC = 11,
        MsrTC4Lte5Carr2NC = 12,
        MsrTC4Wcdma2Carr1NC = 13,
        MsrTC4Wcdma4Carr2NC = 14,
        MsrTC4Wcdma8carr = 15,
        MsrWcdma16Carr = 16,
        MsrWcdma4Carr2NC = 17,
        NonContig5Carriers = 18,
        None = 19,
        Wcdma2Carrier1NC = 20,
        Wcdma4Carrier = 21,
        Wcdma8Carrier2NC = 22,
    }
    public enum CarrierFreqType
    {
        Absolute = 0,
        Offset = 1,
        RelativeFreq = 2,
    }
    public enum CarrierMethod
    {
        IntegrationBW = 0,
        RrcWeighted = 1,
    }
    public enum CarrierPowerDisplay
    {
        DisplaydBm = 0,
        DisplayWatts = 1,
    }
    public partial class CcdfMeasSetupParameterUtils
    {
        public static dynamic GetCountsValue(dynamic data, dynamic info) => default;
        public static dynamic GetMeasCycleValue(dynamic data, dynamic info) => default;
        public static dynamic GetMeasIntervalValue(dynamic data, dynamic info) => default;
        public CcdfMeasSetupParameterUtils() { }
    }
    public partial class CdpTraceUpdateUtil
    {
        public static void TraceToDrawdata(dynamic value, ref double[] iu, int p2, dynamic value3, dynamic value4, bool p5, int bASE_CODE_LENGTH_UPLINK) { }
        public static void TraceToDrawdata(global::Keysight.Ccl.Api.UI.ListValue cdx, ref double[] p1, int p2, dynamic value, dynamic value4, int bASE_CODE_LENGTH_DOWNLINK) { }
        public CdpTraceUpdateUtil() { }
    }
    public partial class CdpWcdmaDisplayParameterStateFactory
    {
        public CdpWcdmaDisplayParameterStateFactory() { }
    }
    public partial class CellPosition
    {
        public CellPosition(int freqIndex, object col) { RowIndex = freqIndex; ColumnIndex = col is int column ? column : 0; }
        public virtual int ColumnIndex { get; set; }
        public virtual int RowIndex { get; set; }
        public CellPosition() { }
    }
    public partial class ChannelInfo
    {
        public virtual dynamic Duplex { get; set; }
        public ChannelInfo() { }
    }
    public partial class ChildViewModels
    {
        public ChildViewModels() { }
    }
    public partial class ChpParam
    {
        public static string BarGraphOnOff { get; } = "BarGraphOnOff";
        public static string ResultTraceArray { get; } = "ResultTraceArray";
        public static string WlanFirstChannelPower { get; } = "WlanFirstChannelPower";
        public static string WlanSecondChannelPower { get; } = "WlanSecondChannelPower";
    }
    public partial class ChpParamNames
    {
        public static global::Keysight.XFramework.Common.ResourceString CarrierFreqType { get; set; } = "CarrierFreqType";
        public static global::Keysight.XFramework.Common.ResourceString ChpBarGraphOnOff { get; set; } = "ChpBarGraphOnOff";
        public ChpParamNames() { }
    }
    public partial class ChpTraceUpdateUtil
    {
        public static string GetTraceAnnotationLabel(dynamic data) => default;
        /// <summary>Hands the screen's updates on: its spectrum trace, then its limit line, each from the engine's data.</summary>
        public static void UpdateTraceUtil(global::System.Action updateSpectrumTraceData, global::System.Action updateLimitLine, dynamic data)
        {
            updateSpectrumTraceData();
            updateLimitLine();
        }
        public ChpTraceUpdateUtil() { }
    }
    public enum CisprPresets
    {
        CisprA = 0,
        CisprB = 1,
        CisprC = 2,
        CisprCD = 3,
        CisprD = 4,
        CisprE = 5,
    }
    public enum ClickRateLqType
    {
        Manual = 0,
        NationalStandard = 1,
    }
    public partial class CollectionHardkeyPanelViewModelEx : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public virtual void Activate(global::Keysight.XFramework.Presentation.ViewModelActivationInfo info) { }
        protected virtual void Dispose(bool isDisposing) { }
        protected virtual void SelectedItemChanged(global::Keysight.XFramework.Presentation.IViewModel value) { }
        protected virtual global::Keysight.XFramework.Common.Locator SelectionChanging(global::Keysight.XFramework.Common.Locator previousSelection) => default;
        public CollectionHardkeyPanelViewModelEx(object viewData, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void Initialize() { }
        public virtual global::Keysight.XFramework.Presentation.ActiveChild ActiveChild { get; set; }
        public virtual global::Keysight.XFramework.Presentation.ViewModelValue SelectedCollectionItem { get; set; } = new global::Keysight.XFramework.Presentation.ViewModelValue("SelectedCollectionItem");
        public virtual dynamic SelectedUpperTab { get; set; }
        public CollectionHardkeyPanelViewModelEx() { }
    }
    public partial class ColumnData<T0>
    {
        public virtual dynamic GetFormattedValue(global::System.Type p0, int i, dynamic value, bool p3) => default;
        public ColumnData() { }
    }
    public partial class ColumnWidth
    {
        public static readonly global::System.Windows.DependencyProperty MinWidthProperty = global::System.Windows.DependencyProperty.RegisterAttached("MinWidth", typeof(object), typeof(ColumnWidth));
        public static object GetMinWidth(global::System.Windows.DependencyObject element) => (object)element.GetValue(MinWidthProperty);
        public static void SetMinWidth(global::System.Windows.DependencyObject element, object value) => element.SetValue(MinWidthProperty, value);
        public static readonly global::System.Windows.DependencyProperty WidthProperty = global::System.Windows.DependencyProperty.RegisterAttached("Width", typeof(object), typeof(ColumnWidth));
        public static object GetWidth(global::System.Windows.DependencyObject element) => (object)element.GetValue(WidthProperty);
        public static void SetWidth(global::System.Windows.DependencyObject element, object value) => element.SetValue(WidthProperty, value);
        public ColumnWidth() { }
    }
    public partial class CommonKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString Expand { get; set; } = "Expand";
        public static global::Keysight.XFramework.Common.ResourceString XAxisCoupled { get; set; } = "XAxisCoupled";
        public static global::Keysight.XFramework.Common.ResourceString ZeroSpanState { get; set; } = "ZeroSpanState";
        public CommonKeys() { }
    }
    public partial class CommonUtilties
    {
        public static class DisplayUtil { public static bool Is4U() => false; }
        public CommonUtilties() { }
    }
    public partial class CompareUtil
    {
        public static bool CompareEqualsEps(double value, double p1) => default;
        public CompareUtil() { }
    }
    public partial class ComplexAccuracy
    {
        public ComplexAccuracy(int p0) { }
        public ComplexAccuracy() { }
    }
    public partial class ComponentCarrierConfigPreset
    {
        public ComponentCarrierConfigPreset() { }
    }
    public partial class ComponentCarrierSide
    {
        public static global::Keysight.XFramework.Presentation.ComponentCarrierSide Negative { get; set; }
        public ComponentCarrierSide() { }
    }
    public partial class ComputedValue<T0> : global::Keysight.XFramework.Presentation.ViewValueBase, global::Keysight.XFramework.Common.IViewValue
    {
        public ComputedValue() { }
    }
    public partial class ConfigurationValue
    {
        public ConfigurationValue() { }
    }
    public partial class Connection_4c3e993358574c3e9155f85d7b676f31
    {
        public Connection_4c3e993358574c3e9155f85d7b676f31() { }
    }
    public partial class Connection_685db4236a5a47288efb529f0d06ea36
    {
        public Connection_685db4236a5a47288efb529f0d06ea36() { }
    }
    public partial class Connection_bf56174be85b457f9442fef725c74b55
    {
        public Connection_bf56174be85b457f9442fef725c74b55() { }
    }
    public partial class Connection_f177d466b39e457590e665081f5f2354
    {
        public Connection_f177d466b39e457590e665081f5f2354() { }
    }
    public enum ConstlnNormalizeType
    {
        Ideal = 0,
    }
    public partial class ContentData
    {
        public ContentData() { }
    }
    public partial class CoordinateConverter
    {
        public virtual global::System.Windows.Point GetTraceControlCoordinatePosition(global::Keysight.XFramework.Presentation.TouchCoordinate point) => default;
        public virtual double ValueToXPosition(double value) => default;
        public virtual double ValueToYPosition(double value) => default;
        public virtual double XPositionToValue(double xPosition) => default;
        public virtual double YPositionToValue(double yPosition) => default;
        public virtual global::System.Windows.Rect GridRectangle { get; set; }
        public virtual global::Keysight.XFramework.Common.ValueRange GridValueRange { get; set; }
        public static dynamic DisplayRectangleToValueRange(global::System.Windows.Int32Rect rectangleToTest) => default;
        public static dynamic DisplayRectangleToValueRange(global::System.Windows.Int32Rect rect, dynamic none) => default;
        public static dynamic GetTraceControlCoordinatePosition(dynamic mainPoint) => default;
        public static dynamic XPositionToValue(dynamic x) => default;
        public static dynamic YPositionToValue(dynamic y) => default;
        public static dynamic GridClipping { get; set; }
        public CoordinateConverter() { }
    }
    public enum CoordinateType
    {
        LinearGraticuleLinearData = 0,
        LogGraticuleLinearData = 1,
    }
    public enum CoupleType
    {
        ResolutionBandwidth = 0,
    }
    public enum CpmIndex
    {
        HalfCpm = 0,
        Index0 = 1,
        Index1 = 2,
        Index2 = 3,
        Index3 = 4,
        Index4 = 5,
        Msk = 6,
    }
    public enum DataDisplay
    {
        Both = 0,
        BothTables = 1,
        SecondTable = 2,
    }
    public enum DataRateType
    {
        R1 = 0,
        R2 = 1,
        R3 = 2,
    }
    public partial class DDemodResultUtils
    {
        public static dynamic GetAvailableFormats(global::Agilent.SA.Measurements.DDemod.TraceDataType result) => default;
        public static global::Agilent.SA.Measurements.ADemod.MarkerTrace GetMarkerTrace(global::Agilent.SA.Measurements.DDemod.TraceDataType td, global::Agilent.SA.Measurements.DDemod.TraceFormatType tf) => default;
        public static global::System.Collections.Generic.List<int> GetResultList() => default;
        public DDemodResultUtils() { }
    }
    public partial class DDemodScaleUtils
    {
        public static global::Keysight.SA.Data.IEnumParameter GetTraceXTimeUnitParam(dynamic data, global::Agilent.SA.Measurements.DDemod.TraceDataType windowDataType, global::Agilent.SA.Measurements.DDemod.TraceFormatType windowFormatType) => default;
        public DDemodScaleUtils() { }
    }
    public partial class DDUtil
    {
        public static dynamic ExtractEnumVal(global::Agilent.SA.InstInterfaces.IDataDictionary data, string p1) => default;
        public DDUtil() { }
    }
    public partial class DecadeTableUtils
    {
        public static dynamic GetDecadeValue(int i, dynamic data) => default;
        public static dynamic GetRowCount(dynamic data) => default;
        public static dynamic GetTraceValue(dynamic p0, global::Keysight.XFramework.Presentation.LogPlotListValue p1) => default;
        public DecadeTableUtils() { }
    }
    public enum DecodeCountType
    {
        ErrorsPerBit = 0,
        ErrorsPerPacket = 1,
    }
    public enum Deemphasis
    {
        deemphasis25us = 0,
        deemphasis50us = 1,
        deemphasis750us = 2,
        deemphasis75us = 3,
        deemphasisOff = 4,
    }
    public partial class DelegateResultSelectionComboBoxConfig
    {
        public virtual global::System.Action<string> CallbackOnResultSelected { get; set; }
        public virtual global::System.Func<global::Keysight.XFramework.Common.XCascadingListNode> GetCascadingListNodeRootFunc { get; set; }
        public virtual global::System.Func<dynamic> GetCurrentResultNameFunc { get; set; }
        public virtual global::System.Func<dynamic> GetResultNamesFunc { get; set; }
        public virtual global::System.Func<dynamic> GetResultNamesToBeDisabledFunc { get; set; }
        public DelegateResultSelectionComboBoxConfig() { }
    }
    // The demodulated bits shown in binary (the bits) or hexadecimal: Bit is the other name of Binary.
    public enum DemodBitsFormatType
    {
        Binary = 0,
        Bit = Binary,
        Hexidecimal = 1,
    }
    public enum DemodInfoKind
    {
        ConstellationStates = 0,
        DisplayAndUserFilter = 1,
        SyncPattern = 2,
    }
    public partial class DemodLTEParamDefinitions
    {
        public static string CpLengthModeAutoLocal { get; } = "CpLengthModeAutoLocal";
        public static string DemodLTEChannelCondition { get; } = "DemodLTEChannelCondition";
        public static string DemodLTECpLengthMode { get; } = "DemodLTECpLengthMode";
        public static string DemodLTEExtendFreqLockRange { get; } = "DemodLTEExtendFreqLockRange";
        public static string DemodLTEFreqULCenter { get; } = "DemodLTEFreqULCenter";
        public static string DemodLTEFreqULHigh { get; } = "DemodLTEFreqULHigh";
        public static string DemodLTEFreqULLow { get; } = "DemodLTEFreqULLow";
        public static string DemodLTELinkType { get; } = "DemodLTELinkType";
        public static string DemodLTEMeasIntSlot { get; } = "DemodLTEMeasIntSlot";
        public static string DemodLTEMeasIntSym { get; } = "DemodLTEMeasIntSym";
        public static string DemodLTEMeasOffsetSlot { get; } = "DemodLTEMeasOffsetSlot";
        public static string DemodLTEMeasOffsetSym { get; } = "DemodLTEMeasOffsetSym";
        public static string DemodLTEOppDirectionPresent { get; } = "DemodLTEOppDirectionPresent";
        public static string DemodLTETimeScaleFactor { get; } = "DemodLTETimeScaleFactor";
        public static string DemodLTEUseMulticarrierFilter { get; } = "DemodLTEUseMulticarrierFilter";
        public static string DemodNBIoT_NarrowerFilterStopBand { get; } = "DemodNBIoT_NarrowerFilterStopBand";
        public static string ModeDemodLTEMirrorSpectrumArray { get; } = "ModeDemodLTEMirrorSpectrumArray";
        public static string PhNoiseOpt { get; } = "PhNoiseOpt";
    }
    public enum DemodLTEPostParamDefinitions
    {
        DemodLTEPowerBoostNormalize = 0,
        DemodLTEReportEvmInDb = 1,
        DemodLTEUseRelPowerLvls = 2,
    }
    public partial class DependencyValue
    {
        public virtual global::System.Action ChangedAction { get; set; }
        public DependencyValue() { }
    }
    public partial class DetectionThresholdReference
    {
        public static global::Keysight.XFramework.Presentation.DetectionThresholdReference Manual { get; set; }
        public static global::Keysight.XFramework.Presentation.DetectionThresholdReference RelativeToFftAvgPower { get; set; }
        public DetectionThresholdReference() { }
    }
    public enum Detector1Selection
    {
        Average = 0,
        NegativePeak = 1,
        Normal = 2,
        Peak = 3,
        Sample = 4,
    }
    public enum Detector2Selection
    {
        Average = 0,
        NegativePeak = 1,
        Normal = 2,
        Off = 3,
        Peak = 4,
        Sample = 5,
    }
    public partial class DeviceType
    {
        public DeviceType() { }
    }
    public partial class DiagramViewModelBase : global::Keysight.XFramework.Presentation.IViewModel
    {
        void global::Keysight.XFramework.Presentation.IViewModel.Activate() { }
        global::Keysight.XFramework.Presentation.NameValue global::Keysight.XFramework.Presentation.IViewModel.Name => Name;
        bool global::Keysight.XFramework.Presentation.IViewModel.IsNavigable => true;
        public virtual global::Keysight.XFramework.Presentation.NameValue Name { get; set; } = new global::Keysight.XFramework.Presentation.NameValue();
        protected virtual global::System.Type ViewType { get; set; }
        public DiagramViewModelBase(object model, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) { Parent = parent; ViewLocator = viewLocator; ServiceContext = serviceContext; }
        public virtual void AddChild(global::Keysight.XFramework.Presentation.IViewModel blockDiagramVM) { ChildViewModels.Add(blockDiagramVM); }
        public virtual void AddValue(dynamic value) { Values.Add((object)value); }
        public virtual void AssociateBlockToViewModel(string hardkey, global::Keysight.XFramework.Presentation.IViewModel vm, bool p2) { }
        public virtual void Initialize() { }
        public virtual global::Keysight.XFramework.Common.ServiceContext ServiceContext { get; set; }
        public virtual dynamic Values { get; set; } = new global::Keysight.XFramework.Common.Values();
        public virtual global::Keysight.XFramework.Common.Locator ViewLocator { get; set; }
        public virtual global::System.Collections.Generic.List<global::Keysight.XFramework.Presentation.IViewModel> ChildViewModels { get; } = new global::System.Collections.Generic.List<global::Keysight.XFramework.Presentation.IViewModel>();
        public DiagramViewModelBase() { }
        global::Keysight.XFramework.Common.Locator global::Keysight.XFramework.Presentation.IViewModel.ViewLocator { get => ViewLocator; }
        void global::Keysight.XFramework.Presentation.IViewModel.ReParent(global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator locator) { Parent = parent; ViewLocator = locator; }
        global::Keysight.XFramework.Presentation.IViewModel global::Keysight.XFramework.Presentation.IViewModel.Parent { get => Parent; }
        void global::Keysight.XFramework.Presentation.IViewModel.Dispose() { }
        global::Keysight.XFramework.Presentation.ViewModelDescription global::Keysight.XFramework.Presentation.IViewModel.Description { get => new global::Keysight.XFramework.Presentation.ViewModelDescription(ViewLocator?.LeafTokenName); }
        global::System.Collections.Generic.List<global::Keysight.XFramework.Presentation.IViewModel> global::Keysight.XFramework.Presentation.IViewModel.ChildViewModels { get => ChildViewModels; }
    }
    [global::System.Flags]
    public enum DialogButtons
    {
        Cancel = 0,
        No = 1 << 0,
        None = 1 << 1,
        Ok = 1 << 2,
        OK = 1 << 3,
        OkCancel = 1 << 4,
        OKCancel = 1 << 5,
        Yes = 1 << 6,
        YesNo = 1 << 7,
    }
    public partial class DialogCloseRequestSource
    {
        public DialogCloseRequestSource() { }
    }
    [global::System.Flags]
    public enum DialogKind
    {
        BottomDialog = 0,
        Cancel = 1 << 0,
        Card = 1 << 1,
        Closeable = 1 << 2,
        Default = 1 << 3,
        Dialog = 1 << 4,
        DockedModeless = 1 << 5,
        Expanded = 1 << 6,
        Expanding = 1 << 7,
        FloatingModal = 1 << 8,
        FormManager = 1 << 9,
        FrequencyAmplitudeSetup = 1 << 10,
        FullScreen = 1 << 11,
        Hard = 1 << 12,
        Information = 1 << 13,
        Iqproto = 1 << 14,
        Modal = 1 << 15,
        Modal4U = 1 << 16,
        ModalCancelable = 1 << 17,
        ModalNoCancel = 1 << 18,
        Narrow = 1 << 19,
        NoBorder = 1 << 20,
        NonModal = 1 << 21,
        NormalDialog = 1 << 22,
        NoTitle = 1 << 23,
        Ok = 1 << 24,
        OK = 1 << 25,
        OkCancel = 1 << 26,
        Overlay = 1 << 27,
        Parent = 1 << 28,
        Property = 1 << 29,
        Simplex = 1 << 30,
        Single = 32,
        SoftKeyMenu = 33,
        SoftKeySet = 34,
        Tabbed = 35,
    }
    public partial class DialogPagePresentationBase
    {
        public virtual void InitializeComponent() { }
        public DialogPagePresentationBase() { }
    }
    public partial class DialogPageViewModelEx : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        protected virtual void Attach(bool attach) { }
        public virtual void Closing(global::Keysight.XFramework.Presentation.DialogButtons result) { }
        protected virtual void Dispose(bool isDisposing) { }
        public virtual void LeavePage() { }
        protected virtual void OnSelectedResultSetChanged(global::Keysight.XFramework.Presentation.SelectionChangeInfo e) { }
        public virtual void Opening() { }
        protected virtual global::System.Type ViewType { get; set; }
        public DialogPageViewModelEx(object viewData, object parent, object viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual dynamic AddCloneValue(string p0, global::System.Func<string> p1, global::System.Collections.Generic.List<string> alreadyAdded)
        {
            // A copy of the view data's value under the name, with the label, added here and listed as added.
            var copy = (ViewData?[p0] as global::Keysight.XFramework.Presentation.ParamValue)?.Clone();
            if (copy == null) return null;
            copy.LabelFunc = p1;
            AddValue(copy);
            alreadyAdded.Add(p0);
            return copy;
        }
        public virtual void AddEnumValue(string key, global::System.Func<string> bWAndAvgTypeTitle2) { Values.Add(key, new global::Keysight.XFramework.Common.EnumParamValue(Data, key) { LabelFunc = bWAndAvgTypeTitle2 }); }
        public virtual void AddEnumValue(dynamic mamDetector, int p1, global::System.Type p2, dynamic detector1) { }
        public virtual void AddNumericValue(string p0, dynamic attenuation) { }
        public virtual void AddNumericValue(string p0, dynamic p1, dynamic offset) { }
        public virtual void AddNumericValue(dynamic mamDetDwell, int p1, dynamic timeUnits, dynamic detector1DwellTime) { }
        public virtual void AddOnOffValue(string p0, dynamic centeruWPresel) { }
        public virtual void AddValues() { }
        public virtual void AddValuesByName(dynamic viewData) { ValueUtils.AddAll(this, viewData, null); }
        public virtual void Close() { }
        public virtual global::System.ComponentModel.ICollectionView CreateHistogramItems() => default;
        public virtual global::System.ComponentModel.ICollectionView CreateTrendLineItems() => default;
        public virtual void Dispose() { }
        public virtual void IncludeValuesByName(dynamic viewData, dynamic demodLTEChannelCondition, dynamic demodLTEFreqULCenter, dynamic demodLTEFreqULLow, dynamic demodLTEFreqULHigh) { ValueUtils.Include(this, viewData, demodLTEChannelCondition, demodLTEFreqULCenter, demodLTEFreqULLow, demodLTEFreqULHigh); }
        public virtual void IncludeValuesByName(dynamic viewData, dynamic demodLTECpLengthMode, dynamic cpLengthModeAutoLocal, dynamic demodLTEUseMulticarrierFilter, dynamic demodLTEOppDirectionPresent, dynamic modeDemodLTEMirrorSpectrumArray, dynamic demodLTEExtendFreqLockRange, dynamic demodLTETimeScaleFactor, dynamic demodNBIoT_NarrowerFilterStopBand) { ValueUtils.Include(this, viewData, demodLTECpLengthMode, cpLengthModeAutoLocal, demodLTEUseMulticarrierFilter, demodLTEOppDirectionPresent, modeDemodLTEMirrorSpectrumArray, demodLTEExtendFreqLockRange, demodLTETimeScaleFactor, demodNBIoT_NarrowerFilterStopBand); }
        public virtual void IncludeValuesByName(dynamic viewData, string p1, dynamic demodLTEMeasIntSlot, dynamic demodLTEMeasIntSym, dynamic demodLTEMeasOffsetSlot, dynamic demodLTEMeasOffsetSym) { ValueUtils.Include(this, viewData, p1, demodLTEMeasIntSlot, demodLTEMeasIntSym, demodLTEMeasOffsetSlot, demodLTEMeasOffsetSym); }
        public virtual void IncludeValuesByName(dynamic viewData, dynamic avgType, dynamic averageFast, dynamic averageUpdate, dynamic averageUpdateIsCnt, dynamic demodLTEReportEvmInDb, dynamic demodLTEUseRelPowerLvls, dynamic demodLTEPowerBoostNormalize, dynamic phNoiseOpt, string p9, string p10, string p11, string p12, string p13, string p14, string p15) { ValueUtils.Include(this, viewData, avgType, averageFast, averageUpdate, averageUpdateIsCnt, demodLTEReportEvmInDb, demodLTEUseRelPowerLvls, demodLTEPowerBoostNormalize, phNoiseOpt, p9, p10, p11, p12, p13, p14, p15); }
        public virtual void Initialize() { }
        public virtual void InitializeItems() { }
        public virtual dynamic OnRemoveFileClick() => default;
        public virtual dynamic RecallFile(string path) => default;
        public virtual void SwitchPage(dynamic parent) { }
        public virtual dynamic BitmapApplied { get; set; }
        public virtual dynamic BitmapFactory { get; set; }
        public virtual dynamic BitmapKeysight1153 { get; set; }
        public virtual dynamic SoftPanelUtils { get; set; }
        public virtual dynamic WaveformSlotStatus { get; set; }
        public DialogPageViewModelEx() { }
    }
    public partial class DialogService
    {
        public static void Show(dynamic p0, global::System.Windows.FrameworkElement resultTitleControl) { }
        public static void Show(global::Keysight.XFramework.Presentation.XBusyIndicator p0, dynamic p1, dynamic p2, bool p3, dynamic center) { }
        public static void Show(global::Keysight.XFramework.Presentation.XBusyIndicator p0, dynamic p1, dynamic p2, bool p3, dynamic center, dynamic p5, bool p6) { }
        public static void Show(dynamic p0, global::System.Windows.FrameworkElement resultTitleControl, global::System.Action p2) { }
        public static void ShowDialog(global::Keysight.XFramework.Presentation.XMessageBox msg) { }
        public static void SuppressAllOverlays(bool p0) { }
        public DialogService() { }
    }
    public partial class DialogTablePageViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public DialogTablePageViewModel(global::Agilent.SA.Vsa.IViewDataEx viewData, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void AddLocalDataTable(dynamic bts, dynamic p1) { }
        public virtual dynamic GetCurrentDataTable() => default;
        public virtual void Initialize() { }
        public virtual dynamic SwitchPage(dynamic offsetAdvancedViewModel) => default;
        public virtual dynamic ConversionUtils { get; set; }
        public virtual dynamic DataTableRoot { get; set; }
        public virtual global::Keysight.SA.Data.IIntParameter IndexParameter { get; set; }
        public DialogTablePageViewModel() { }
    }
    public partial class DialogViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public DialogViewModel(object viewData, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void Back_Click() { }
        public virtual void Initialize() { }
        public DialogViewModel() { }
    }
    public partial class DialogViewModelBase : global::Keysight.XFramework.Presentation.IViewModel
    {
        void global::Keysight.XFramework.Presentation.IViewModel.Activate() { }
        global::Keysight.XFramework.Presentation.NameValue global::Keysight.XFramework.Presentation.IViewModel.Name => null;
        bool global::Keysight.XFramework.Presentation.IViewModel.IsNavigable => true;
        public virtual void AutoClose(global::Keysight.XFramework.Presentation.DialogCloseRequestSource source) { }
        public virtual global::Keysight.XFramework.Presentation.IDialogService DialogService { get; set; }
        public DialogViewModelBase(global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator locator, global::Keysight.XFramework.Common.ServiceContext serviceContext) { Parent = parent; ViewLocator = locator; ServiceContext = serviceContext; }
        public virtual void AddChild(global::Keysight.XFramework.Presentation.IViewModel configureWindowsDialog) { ChildViewModels.Add(configureWindowsDialog); }
        public virtual void AddValue(dynamic downlinkResultName) { Values.Add((object)downlinkResultName); }
        public virtual void Close() { }
        public virtual TM0 GetService<TM0>() => ServiceContext != null ? ServiceContext.Get<TM0>() : default;
        public virtual void Initialize() { }
        public virtual global::Keysight.XFramework.Common.ServiceContext ServiceContext { get; set; }
        public virtual dynamic Values { get; set; } = new global::Keysight.XFramework.Common.Values();
        public virtual global::Keysight.XFramework.Common.Locator ViewLocator { get; set; }
        public DialogViewModelBase() { }
        global::Keysight.XFramework.Common.Locator global::Keysight.XFramework.Presentation.IViewModel.ViewLocator { get => ViewLocator; }
        void global::Keysight.XFramework.Presentation.IViewModel.ReParent(global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator locator) { Parent = parent; ViewLocator = locator; }
        global::Keysight.XFramework.Presentation.IViewModel global::Keysight.XFramework.Presentation.IViewModel.Parent { get => Parent; }
        void global::Keysight.XFramework.Presentation.IViewModel.Dispose() { }
        global::Keysight.XFramework.Presentation.ViewModelDescription global::Keysight.XFramework.Presentation.IViewModel.Description { get => null; }
        global::System.Collections.Generic.List<global::Keysight.XFramework.Presentation.IViewModel> global::Keysight.XFramework.Presentation.IViewModel.ChildViewModels { get => ChildViewModels; }
    }
    public partial class DialogViewModelEx : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public DialogViewModelEx(object viewData, object parent, global::Keysight.XFramework.Common.Locator viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void Close() { }
        public virtual void Initialize() { }
        public virtual bool IsAttached { get; set; }
        public DialogViewModelEx() { }
    }
    public partial class DicUtil
    {
        public static dynamic SafeBind(global::System.Collections.IDictionary p0, dynamic sresModScheme, global::System.Type p2)
        {
            // The object under the key when it is of the kind, else a plain parameter of the kind made under the key.
            string key = sresModScheme;
            var item = p0[key];
            if (item != null && p2.IsInstanceOfType(item)) return item;
            var made = global::Keysight.XFramework.Presentation.DataDictionary.MakeParameter(p2);
            if (made == null) return null;
            made.Key = key;
            p0[key] = made;
            return made;
        }
        public DicUtil() { }
    }
    public enum DirtyMarkerPosition
    {
        Trace = 0,
    }
    public partial class DisplayBase
    {
        public virtual dynamic Markers { get; set; } = global::Keysight.XFramework.Presentation.DisplayMarker.ForMarkers();
        public DisplayBase() { }
    }
    public partial class DisplayEnableEventArgs
    {
        public DisplayEnableEventArgs(int traceIndex0) { }
        public DisplayEnableEventArgs() { }
    }
    public enum DisplayLayoutType
    {
        EightWindows = 0,
        FiveWindows = 1,
        FourWindows = 2,
        Grid2x2 = 3,
        Grid2x3 = 4,
        Grid3x2 = 5,
        Single = 6,
        SingleWindow = 7,
        SixWindows = 8,
        SixWindows1x6 = 9,
        Stack2 = 10,
        Stack3 = 11,
        Stack4 = 12,
        Stack6 = 13,
        ThreeWindows = 14,
        TwoWindows = 15,
    }
    public enum DisplayMode
    {
        Absolute = 0,
        Log = 1,
        Ratio = 2,
        Relative = 3,
    }
    public partial class DisplayUtils
    {
        public static string DetectorAnnotation(global::Agilent.SA.Types.Detector detector, global::Agilent.SA.Measurements.TxSpur.AverageType averageType, global::Agilent.SA.GPSA.TraceMathMode traceMathType) => default;
        public DisplayUtils() { }
    }
    public partial class DisturbanceAnalyzerImportExportDataType
    {
        public static global::Keysight.XFramework.Presentation.DisturbanceAnalyzerImportExportDataType DataList { get; set; }
        public static dynamic DataTrace { get; set; }
        public DisturbanceAnalyzerImportExportDataType() { }
    }
    public partial class DoubleRange
    {
        public DoubleRange(int p0, int p1, object discrete) { }
        public DoubleRange(int p0, int p1) { }
        public static dynamic FromBounds(int p0, int p1) => default;
        public DoubleRange() { }
    }
    public partial class DoubleToFormattedHexConverter
    {
        public virtual int NumOfHexPerValue { get; set; }
        public DoubleToFormattedHexConverter() { }
    }
    public partial class DoubleToHexConverter
    {
        public DoubleToHexConverter() { }
    }
    public delegate void DrawAfterDataEventHandler(object sender, global::Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs e);
    public delegate void DrawBeforeBackgroundEventHandler(object sender, global::Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs e);
    public delegate void DrawBeforeDataEventHandler(object sender, global::Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs e);
    public delegate void DrawCustomMarkerEventHandler(object sender, global::Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs e);
    public enum DrawEngineStatus
    {
        Connected = 0,
        Created = 1,
        NotCreated = 2,
    }
    public partial class DualHorizontalResultViewModel : global::Keysight.XFramework.Presentation.ResultSetViewModelEx
    {
        protected virtual void OnSelectedResultChanged(global::Keysight.XFramework.Presentation.SelectionChangeInfo e) { }
        protected virtual void SelectionChange(global::Keysight.XFramework.Presentation.SelectionChangeInfo info) { }
        protected virtual void SelectionChanged(global::Keysight.XFramework.Common.Locator oldSelection, global::Keysight.XFramework.Common.Locator newSelection) { }
        public DualHorizontalResultViewModel(object viewData, object parent, object viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void ChangeResult(global::Keysight.XFramework.Presentation.ResultViewModel p0, global::Keysight.XFramework.Presentation.ResultViewModel p1) { }
        public virtual dynamic GetResultByOrdinal(dynamic sweptSAMeasurement) => default;
        public virtual void Initialize() { }
        public virtual void InsertSibling(dynamic bottom) { }
        public virtual void ResizeChildren(global::System.Windows.GridLength p0, global::System.Windows.GridLength p1, global::System.Windows.GridLength p2) { }
        public virtual void SetLayoutFromText(string p0) { }
        public virtual dynamic SetResultByIndex(global::Keysight.XFramework.Presentation.ResultViewModel p0, string p1) => default;
        public virtual void SetSize(double overlaidResultWidth) { }
        public DualHorizontalResultViewModel() { }
    }
    public partial class DualVertHorzResultViewModel : global::Keysight.XFramework.Presentation.ResultSetViewModelEx
    {
        public DualVertHorzResultViewModel(object viewData, object p1, object p2, object serviceContext) : base(viewData, p1, p2, serviceContext) { }
        public virtual void SetName(string p0) { }
        public virtual void SetSize(double p0, double p1, double p2, double p3) { }
        public DualVertHorzResultViewModel() { }
    }
    public partial class DualVerticalResultViewModel : global::Keysight.XFramework.Presentation.ResultSetViewModelEx
    {
        public DualVerticalResultViewModel(object viewData, object p1, object p2, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, p1, p2, serviceContext) { }
        public DualVerticalResultViewModel() { }
    }
    public enum Duplexing
    {
        HalfDuplexFDD = 0,
        TDD = 1,
    }
    public partial class EditableLocalDataTable
    {
        public EditableLocalDataTable() { }
    }
    public partial class EmiDisplayUtils
    {
        public static string GetDetectorAnnot(global::Agilent.SA.Types.Detector detector) => default;
        public EmiDisplayUtils() { }
    }
    public partial class EmiFscUtilities
    {
        public static dynamic GetNextEnabledRange(dynamic value, dynamic rangeState) => default;
        public EmiFscUtilities() { }
    }
    public enum EmitterPulseDisplayModeType
    {
        TargetEmitterOnly = 0,
        TargetOnly = 1,
    }
    public partial class EnumConverter
    {
        public virtual object ConvertFromString(string value, global::System.Type type, global::Keysight.XFramework.Common.ValueConverterCulture culture, object parameter) => default;
        public static dynamic GetConverter(global::System.Type p0) => default;
        public EnumConverter() { }
    }
    public partial class EnumGen
    {
        public EnumGen() { }
    }
    public enum EnumMarkerTraceType
    {
        Off = 0,
        Result1 = 1,
        Result2 = 2,
        Result3 = 3,
        Result4 = 4,
    }
    public partial class enumYAxisUnitPM
    {
        public enumYAxisUnitPM() { }
    }
    public enum eThresholdType
    {
        Absolute = 0,
        Relative = 1,
    }
    public partial class ExternalDigitizerControl
    {
        public virtual bool IsAnyEdcSupportedIFOutLicensed => false;
        public ExternalDigitizerControl() { }
    }
    public enum ExternallSourceState
    {
        Failed = 0,
        Verified = 1,
    }
    public enum ExternalSourceInterface
    {
        Gpib = 0,
        GpibAuxiliary = 1,
        Lan = 2,
        Usb = 3,
    }
    public enum ExternalSourceTrigger
    {
        Free = 0,
        Point = 1,
        Sweep = 2,
    }
    public enum ExtLOMode
    {
        External = 0,
        IFMode = 1,
        Internal = 2,
        LOControlOff = 3,
        LOControlOn = 4,
        LOMode = 5,
    }
    public enum ExtMixSelection
    {
        ExternalHarmonicMixer1 = 0,
        ExternalHarmonicMixer2 = 1,
        ExternalHarmonicMixer3 = 2,
        ExternalHarmonicMixer4 = 3,
        ExternalHarmonicMixer5 = 4,
        ExternalHarmonicMixer6 = 5,
        ExternalHarmonicMixer7 = 6,
        ExternalHarmonicMixer8 = 7,
        ExternalHarmonicMixer9 = 8,
        ExternalHarmonicMixer10 = 9,
        ExternalHarmonicMixer11 = 10,
        ExternalHarmonicMixer12 = 11,
        ExternalHarmonicMixer13 = 12,
        ExternalHarmonicMixer14 = 13,
        ExternalHarmonicMixer15 = 14,
        ExternalHarmonicMixer16 = 15,
        ExternalHarmonicMixer17 = 16,
        ExternalHarmonicMixer18 = 17,
        ExternalHarmonicMixer19 = 18,
        ExternalHarmonicMixer20 = 19,
        ExternalHarmonicMixer21 = 20,
        ExternalHarmonicMixer22 = 21,
        ExternalHarmonicMixer23 = 22,
        ExternalHarmonicMixer24 = 23,
        ExternalHarmonicMixer25 = 24,
        ExternalHarmonicMixer26 = 25,
        ExternalHarmonicMixer27 = 26,
        ExternalHarmonicMixer28 = 27,
        ExternalHarmonicMixer29 = 28,
        ExternalHarmonicMixer30 = 29,
        ExternalHarmonicMixer31 = 30,
        ExternalHarmonicMixer43 = 31,
        ExternalHarmonicMixer44 = 32,
        ExternalHarmonicMixer45 = 33,
        Q = 34,
        Q2 = 35,
        Q3 = 36,
        USBMixer = 37,
    }
    public partial class ExtRefLockBwType
    {
        public ExtRefLockBwType() { }
    }
    public enum FailCondition
    {
        AbsAndRel = 0,
        Absolute = 1,
        AbsOrRel = 2,
        Relative = 3,
    }
    public enum FailMask
    {
        AbsAndRel = 0,
        Absolute = 1,
        AbsOrRel = 2,
        Relative = 3,
    }
    public partial class FastCaptureCommon
    {
        public static bool IsSegmentedCaptureSupported(dynamic data) => default;
        public FastCaptureCommon() { }
    }
    public enum FddLteAdvType
    {
        NbIot = 0,
    }
    public partial class FddLteAnalysisSlotSelection
    {
        public static implicit operator global::Keysight.XFramework.Presentation.FddLteAnalysisSlotSelection(int value) => default;
        public FddLteAnalysisSlotSelection() { }
    }
    public enum FftWindowType
    {
        Flattop = 0,
        Gaussian = 1,
        Hanning = 2,
        Uniform = 3,
    }
    public partial class FileBrowserConfiguration
    {
        public virtual global::System.Action<string> CommitAction { get; set; }
        public virtual string DefaultExtension { get; set; }
        public virtual int DefaultFileFilterIndex { get; set; }
        public virtual global::System.Func<global::System.IO.FileInfo, bool> FileFilter { get; set; }
        public virtual string FileFilterDescription { get; set; }
        public virtual string[] FileFilterDescriptions { get; set; }
        public virtual string FileFilterExtension { get; set; }
        public virtual dynamic Mode { get; set; }
        public virtual string NoFileFoundMessage { get; set; }
        public virtual string Prefix { get; set; }
        public enum SaveRecallMode { Save, Recall, OpenFile }
        public virtual dynamic ScanningDrivesMessage { get; set; }
        public virtual global::Keysight.XFramework.Presentation.FileBrowserShortcutCollection SystemPaths { get; set; }
        public virtual dynamic SystemShortcutsTitle { get; set; }
        public virtual global::Keysight.XFramework.Presentation.FileBrowserShortcutCollection UserPaths { get; set; }
        public FileBrowserConfiguration() { }
    }
    public partial class FileBrowserShortcut
    {
        public static dynamic CreateSystemShortcut(string defaultAmpcorDir) => default;
        public FileBrowserShortcut() { }
    }
    public partial class FileBrowserShortcutCollection
    {
        public virtual dynamic this[dynamic uiName] { get => default; set { } }
        public virtual void Add(dynamic p0) { }
        public virtual void Add(dynamic xLeftRow2Value, global::System.Func<string> carrierRefFreq) { }
        public virtual void Add(dynamic p0, global::System.Action p1) { }
        public virtual bool ContainsKey(dynamic uiName) => default;
        public FileBrowserShortcutCollection() { }
    }
    public partial class FileBrowserViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public virtual void Opening() { }
        public virtual global::Keysight.XFramework.Presentation.FileBrowserConfiguration Configuration { get; set; }
        public FileBrowserViewModel() { }
    }
    public enum FileType
    {
        Instrument = 0,
    }
    public enum FmtAmplitudeType
    {
        Abs = 0,
        Rel = 1,
    }
    public partial class FmtMaskTrigCriteria
    {
        public FmtMaskTrigCriteria() { }
    }
    public enum FmtMaskType
    {
        Lower = 0,
        Upper = 1,
        Zone = 2,
    }
    public partial class FpgaUtil
    {
        public static bool TimeDomainScanFpgaIsLoaded { get; set; }
        public FpgaUtil() { }
    }
    public partial class FrameworkStrings
    {
        public static string ReferenceLevel { get; } = "ReferenceLevel";
        public static string ScalePerDivision { get; } = "ScalePerDivision";
        public static string YRefPosition { get; } = "YRefPosition";
    }
    public enum FreqAnnotationType
    {
        CenterResolutionBandwidth = 0,
        StartStop = 1,
    }
    public partial class FreqErrorTolRange
    {
        public FreqErrorTolRange() { }
    }
    public partial class FreqScanLimit
    {
        public virtual bool Changed { get; set; }
        public virtual dynamic MarginY { get; set; }
        public virtual bool On { get; set; }
        public virtual dynamic PassFail { get; set; }
        public virtual dynamic TraceLength { get; set; }
        public virtual dynamic TraceNum { get; set; }
        public virtual bool Upper { get; set; }
        public virtual dynamic X { get; set; }
        public virtual dynamic Y { get; set; }
        public FreqScanLimit() { }
    }
    public partial class FreqScanLimitHandler
    {
        public virtual global::Keysight.XFramework.Presentation.FreqScanLimit this[int limitNum] { get => default; set { } }
        public virtual int Length { get; set; }
        /// <summary>The count of limits on (plain stand-in: none).</summary>
        public virtual int CLimit() => 0;
        public FreqScanLimitHandler() { }
    }
    public partial class FreqScanMeasResultPDFSerializer
    {
        public FreqScanMeasResultPDFSerializer(object syncRoot, global::Keysight.XFramework.Presentation.DataDictionary p1, object scpiName, string p3) { }
        public FreqScanMeasResultPDFSerializer() { }
    }
    public partial class FrequencyContext
    {
        public static global::Keysight.XFramework.Presentation.FrequencyContext IF { get; set; }
        public static global::Keysight.XFramework.Presentation.FrequencyContext Intermediate { get; set; }
        public static global::Keysight.XFramework.Presentation.FrequencyContext LO { get; set; }
        public static global::Keysight.XFramework.Presentation.FrequencyContext Local { get; set; }
        public static global::Keysight.XFramework.Presentation.FrequencyContext RF { get; set; }
        public FrequencyContext() { }
    }
    public enum FrequencyRange
    {
        Manual = 0,
    }
    public partial class FrequencyReportMode
    {
        public static global::Keysight.XFramework.Presentation.FrequencyReportMode AbsoluteFrequency { get; set; }
        public FrequencyReportMode() { }
    }
    public partial class FrontPanelEvents
    {
        public static global::System.Windows.RoutedEvent FrontPanelKeyPress { get; } = global::System.Windows.EventManager.RegisterRoutedEvent(
            "FrontPanelKeyPress", global::System.Windows.RoutingStrategy.Bubble, typeof(global::Keysight.XFramework.Presentation.FrontPanelKeyPressEventHandler), typeof(FrontPanelEvents));
        public FrontPanelEvents() { }
    }
    public enum FScanImportExportDataType
    {
        ScanTableData = 0,
        ScreenData = 1,
        SignalList = 2,
        Trace = 3,
    }
    public partial class FSPNameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString ActualAcquisitionPoints { get; set; } = "ActualAcquisitionPoints";
        public static global::Keysight.XFramework.Common.ResourceString ActualAcquisitionTime { get; set; } = "ActualAcquisitionTime";
        public static global::Keysight.XFramework.Common.ResourceString MaxCurPwr { get; set; } = "MaxCurPwr";
        public static global::Keysight.XFramework.Common.ResourceString MeanPwr { get; set; } = "MeanPwr";
        public static global::Keysight.XFramework.Common.ResourceString MinCurPwr { get; set; } = "MinCurPwr";
        public static global::Keysight.XFramework.Common.ResourceString PeakToMean { get; set; } = "PeakToMean";
        public static global::Keysight.XFramework.Common.ResourceString RfEnvelopeTrace { get; set; } = "RfEnvelopeTrace";
        public static global::Keysight.XFramework.Common.ResourceString SampleInterval { get; set; } = "SampleInterval";
        public static global::Keysight.XFramework.Common.ResourceString UseIQHandler { get; set; } = "UseIQHandler";
        public static global::Keysight.XFramework.Common.ResourceString XRefLevel_RfEnv { get; set; } = "XRefLevel_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString XRefPosition_RfEnv { get; set; } = "XRefPosition_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv_RfEnv { get; set; } = "XScalePerDiv_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString YRefLevel_RfEnv { get; set; } = "YRefLevel_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString YRefPosition_RfEnv { get; set; } = "YRefPosition_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString YScalePerDiv_RfEnv { get; set; } = "YScalePerDiv_RfEnv";
        public FSPNameStrings() { }
    }
    public enum FSPRLCType
    {
        ESU = 0,
        ESU1 = 1,
        FSE = 2,
        FSL = 3,
        FSP = 4,
        FSU = 5,
    }
    public enum FullRangeAnalysisMode
    {
        None = 0,
    }
    public partial class GateMethod
    {
        public virtual string GetSoftkeyLabel(dynamic lO) => default;
        public static dynamic EdgeBased { get; set; }
        public static dynamic LevelBased { get; set; }
        public static dynamic PulseMeasurement { get; set; }
        public GateMethod() { }
    }
    public enum GestureMode
    {
        Pinch = 0,
    }
    public partial class Gestures
    {
        public Gestures() { }
    }
    public partial class GPSA
    {
        public static dynamic LowHigh { get; set; }
        public GPSA() { }
        public enum FftIfGainUI
        {
            Auto = 0,
            High = 1,
            Low = 2,
        }
    }
    public enum GpsaEngineConstants
    {
        SweptSAMeasurement = 0,
    }
    public enum GpsaFunctionality
    {
        Spectrogram = 0,
        SpectrogramPvt = 1,
        SpectrogramPvtRealtime = 2,
        SpectrogramRealTime = 3,
    }
    public partial class GpsaSpectCtl : global::Keysight.XFramework.Presentation.DisplayBase
    {
        public GpsaSpectCtl(object engine) { }
        public virtual void Dispose() { }
        public virtual void SetEngineControl(object engine) { }
        public virtual dynamic Coordinate { get; set; }
        public GpsaSpectCtl() { }
    }
    public enum GpsaViewType
    {
        PEAK_SEARCH_VIEW = 0,
        SPECTROGRAM_VIEW = 1,
    }
    public enum GraphOrientationType
    {
        Vertical = 0,
    }
    public enum GridPosition
    {
        Bottom = 0,
        Middle = 1,
        Top = 2,
    }
    public partial class GsmBtsClass
    {
        public static global::Keysight.XFramework.Presentation.GsmBtsClass Large { get; set; }
        public static dynamic MacroBts { get; set; }
        public static dynamic MicroBts { get; set; }
        public static global::Keysight.XFramework.Presentation.GsmBtsClass MsBts935 { get; set; }
        public static global::Keysight.XFramework.Presentation.GsmBtsClass Pico { get; set; }
        public static global::Keysight.XFramework.Presentation.GsmBtsClass Wide { get; set; }
        public GsmBtsClass() { }
    }
    public enum GsmBtsType
    {
        Eis900 = 0,
        GsmE = 1,
        GsmR = 2,
        Metro = 3,
        Micro1 = 4,
        Micro2 = 5,
        Micro3 = 6,
        MicroBase = 7,
        Nano = 8,
        Normal = 9,
        NotApplicable = 10,
        Pico = 11,
        Standard = 12,
    }
    /// <summary>A GSM burst's alignment (typed further in place: an engine enum).</summary>
    public enum GsmBurstAlign
    {
        Off = 0,
    }
    /// <summary>A GSM burst's modulation (typed further in place: an engine enum).</summary>
    public enum GsmBurstMode
    {
        Aqpsk = 0,
    }
    public enum GsmBurstSyncType
    {
        EDgePmod = 0,
        IB = 1,
        IE = 2,
        None = 3,
        OB = 4,
        OE = 5,
        Off = 6,
        Rfamplitude = 7,
        RfAmplitude = 8,
        SynchAnywhere = 9,
        SynchonSync = 10,
        SynchonTSC = 11,
        TrainingSeq = 12,
        Tsc = 13,
    }
    public enum GsmBurstType
    {
        Access = 0,
        Extended = 1,
        HighSymbolRate = 2,
        HSR = 3,
        HsrExtended = 4,
        Mixed = 5,
        Normal = 6,
        Sync = 7,
    }
    public enum GsmCarrFreqAllocation
    {
        Contiguous = 0,
        NonContiguous = 1,
    }
    public partial class GsmCarrier
    {
        public GsmCarrier() { }
    }
    public enum GsmCarrierBandpassFilter
    {
        NormalBand = 0,
        WideBand = 1,
    }
    public partial class GsmFrequencyPanelUtilities
    {
        public GsmFrequencyPanelUtilities(object data) { }
        public virtual dynamic GetArfcnString(dynamic value) => default;
        public GsmFrequencyPanelUtilities() { }
    }
    public enum GsmHsrModSchemeType
    {
        Eight_Psk = 0,
        Msk = 1,
        Sixteen_Qam = 2,
    }
    public enum GsmHsrPulseShapeFilter
    {
        Eight_Psk = 0,
        Narrow = 1,
        Normal = 2,
        One = 3,
        Wide = 4,
        Zero = 5,
    }
    public enum GsmIncludeExclude
    {
        Exclude = 0,
        Include = 1,
    }
    public enum GsmManualMethod
    {
        DiscardNonMatchingSlots = 0,
        ForceTypeOnAllSlots = 1,
    }
    public partial class GsmMaskRefPowerType
    {
        public static global::Keysight.XFramework.Presentation.GsmMaskRefPowerType ECP { get; set; }
        public static global::Keysight.XFramework.Presentation.GsmMaskRefPowerType Tail { get; set; }
        public GsmMaskRefPowerType() { }
    }
    public enum GsmModSchemeType
    {
        Aqpsk = 0,
        Auto = 1,
        Eight_Psk = 2,
        Msk = 3,
        Sixteen_Qam = 4,
    }
    public enum GsmMultiCarrierBtsClass
    {
        MacroBts = 0,
        MicroBts = 1,
        PicoBts = 2,
    }
    public partial class GsmPvtCustomMaskType
    {
        public GsmPvtCustomMaskType() { }
    }
    public enum GsmRadioBand
    {
        E_RGsm = 0,
        Eisrgsm = 1,
        Eisrgsm900 = 2,
        GsmE = 3,
        GsmR = 4,
        PrimeTime = 5,
        PrimeTimeL = 6,
        PrimeTimeM = 7,
        PrimeTimeV = 8,
        Rgsm = 9,
        StandardGsm = 10,
    }
    public enum GsmTimeSlotLength
    {
        Even = 0,
        NotEven = 1,
    }
    public partial class GTCDrawEngineAdapter
    {
        public GTCDrawEngineAdapter() { }
    }
    public partial class GTCDrawEngineWpf
    {
        public virtual dynamic Margin { get; set; }
        public GTCDrawEngineWpf() { }
    }
    public partial class HardkeyPanelController
    {
        public HardkeyPanelController() { }
    }
    public partial class HardkeyPanelViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        protected virtual void Dispose(bool isDisposing) { }
        public HardkeyPanelViewModel(global::Agilent.SA.Vsa.IViewDataEx vd, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(vd, parent, viewLocator, serviceContext) { Model = vd; }
        public virtual void Initialize() { }
        public virtual global::Agilent.SA.Vsa.IViewDataEx Model { get; set; }
        public HardkeyPanelViewModel() { }
    }
    public partial class HardkeyPanelViewModelEx : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public virtual void Activate(global::Keysight.XFramework.Presentation.ViewModelActivationInfo info) { }
        protected virtual void ConstructionWrapper(global::Agilent.SA.Vsa.IViewDataEx viewData) { }
        protected virtual void OnSelectedResultChanged(global::Keysight.XFramework.Presentation.SelectionChangeInfo e) { }
        protected virtual global::Keysight.XFramework.Common.Locator SelectionChanging(global::Keysight.XFramework.Common.Locator previousSelection) => default;
        public HardkeyPanelViewModelEx(object viewData, object parent, object viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void DoConstruction(global::Agilent.SA.Vsa.IViewDataEx viewData) { }
        public virtual void Initialize() { }
        public virtual dynamic SelectedUpperTab { get; set; }
        public static string SettingsTab { get; set; } = "Settings";
        /// <summary>The panels of the upper tab row: the panels added to this hard key panel, in order.</summary>
        public virtual global::System.Collections.Generic.List<dynamic> UpperTabs => ChildViewModels.ConvertAll<dynamic>(child => child);
        public HardkeyPanelViewModelEx() { }
    }
    public enum HarmonicTableType
    {
        User = 0,
    }
    public partial class HESigAInfo_Mu
    {
        public virtual string Bandwidth { get; set; }
        public virtual string BssColor { get; set; }
        public virtual string Crc { get; set; }
        public virtual string Doppler { get; set; }
        public virtual string GILtfSize { get; set; }
        public virtual string LDPCExtraSymbol { get; set; }
        public virtual string NumofHeLtfSymbols { get; set; }
        public virtual string NumOfSigbOrMuUsers { get; set; }
        public virtual string PeDisambiguity { get; set; }
        public virtual string PreFecPaddingFactor { get; set; }
        public virtual string SigbCompression { get; set; }
        public virtual string SigbDcm { get; set; }
        public virtual string SigbMcs { get; set; }
        public virtual string SpatialReuse { get; set; }
        public virtual string Stbc { get; set; }
        public virtual string Tail { get; set; }
        public virtual string TXOPDuration { get; set; }
        public virtual string UlDl { get; set; }
        public HESigAInfo_Mu() { }
    }
    public partial class HESigAInfo_SuAndExtendedRangeSu
    {
        public virtual string Bandwidth { get; set; }
        public virtual string BeamChange { get; set; }
        public virtual string BssColor { get; set; }
        public virtual string Coding { get; set; }
        public virtual string Crc { get; set; }
        public virtual string Dcm { get; set; }
        public virtual string Doppler { get; set; }
        public virtual string Format { get; set; }
        public virtual string GILtfSize { get; set; }
        public virtual string LDPCExtraSymbolSegment { get; set; }
        public virtual string Mcs { get; set; }
        public virtual string Nsts { get; set; }
        public virtual string PeDisambiguity { get; set; }
        public virtual string PreFecPaddingFactor { get; set; }
        public virtual string SpatialReuse { get; set; }
        public virtual string Stbc { get; set; }
        public virtual string Tail { get; set; }
        public virtual string TxBF { get; set; }
        public virtual string TXOPDuration { get; set; }
        public virtual string UlDl { get; set; }
        public HESigAInfo_SuAndExtendedRangeSu() { }
    }
    public partial class HESigAInfo_TriggerBased
    {
        public virtual string Bandwidth { get; set; }
        public virtual string BssColor { get; set; }
        public virtual string Crc { get; set; }
        public virtual string Format { get; set; }
        public virtual string SpatialReuse1 { get; set; }
        public virtual string SpatialReuse2 { get; set; }
        public virtual string SpatialReuse3 { get; set; }
        public virtual string SpatialReuse4 { get; set; }
        public virtual string Tail { get; set; }
        public virtual string TXOPDuration { get; set; }
        public HESigAInfo_TriggerBased() { }
    }
    public partial class HistogramRangeSelection
    {
        public HistogramRangeSelection() { }
    }
    public partial class HistogramRendererStateBridge
    {
        public HistogramRendererStateBridge(object data, global::Agilent.SA.Measurements.Rtsa.HistogramRenderer p1) { }
        public virtual event global::System.Action<global::System.Drawing.Color[]> PaletteChanged;
        public virtual void ConnectEvents() { }
        public virtual void DisconnectEvents() { }
        public virtual void InitializePalette() { }
        public HistogramRendererStateBridge() { }
    }
    public partial class HookSAListValue
    {
        public virtual global::System.Collections.IList HookBuffer { get; set; }
        public HookSAListValue() { }
    }
    public partial class HostResourceBinding : global::System.Windows.Markup.MarkupExtension
    {
        public override object ProvideValue(global::System.IServiceProvider serviceProvider) => null;
        public HostResourceBinding(object p0) { }
        public HostResourceBinding() { }
    }
    public enum HPFilter
    {
        Hold = 0,
        hpf20Hz = 1,
        hpf300Hz = 2,
        hpf400Hz = 3,
        hpf50Hz = 4,
        hpfManual = 5,
        hpfOff = 6,
        Manual = 7,
    }
    public partial class HppCclUtil
    {
        public HppCclUtil() { }
        public partial class Delegate_int
        {
            public virtual void Invoke(int index) { }
            public Delegate_int() { }
        }
    }
    public partial interface IActiveFunctionService
    {
        void RequestActiveFunction(global::Keysight.XFramework.Presentation.SettingsPanelViewModelEx tab, string p1);
    }
    public partial interface IAmpcorHandler
    {
        dynamic this[int i] { get; set; }
        void SetNumPointsAll(int numberOfSweepPointsAmpCor);
        bool ApplyCorrections { get; set; }
    }
    public partial interface IAmptd
    {
    }
    public partial interface IApplicationContainer
    {
        dynamic CurrentApplication { get; }
    }
    public partial class IbemMeasurement
    {
        public IbemMeasurement(string name) : base(name) { }
        public partial class IbemNames
        {
            public static string MarkerBandLeft { get; set; } = "MarkerBandLeft";
            public static string MarkerBandRight { get; set; } = "MarkerBandRight";
            public static string MarkerBandSpan { get; set; } = "MarkerBandSpan";
            public static string MarkerFunctionType { get; set; } = "MarkerFunctionType";
        }
        public enum MarkerTrace
        {
            RfEnvelope = 0,
            RfSpectrum = 1,
        }
    }
    public partial class IbspMeasurement
    {
        public IbspMeasurement(string name) : base(name) { }
    }
    public partial interface ICategory
    {
        bool Enabled { get; }
        dynamic Items { get; }
    }
    public partial interface ICdpWindow
    {
        string WindowNameSuffix { get; set; }
        global::Keysight.XFramework.Common.ValueConverter YScaleConverter { get; set; }
        global::Keysight.XFramework.Common.Units YScaleUnits { get; set; }
    }
    public partial interface IChpResultTrace
    {
    }
    public partial interface ICustomOfdmResourceMappingGetter
    {
        dynamic GetResourceMapping();
        dynamic GetUserMapping();
    }
    public partial interface IDataProviders
    {
        global::Agilent.SA.InstInterfaces.IUiDataProvider<global::Agilent.SA.InstInterfaces.IDataDictionary> ActiveCcDataProvider { get; }
    }
    public partial interface IDataSerializerContainer
    {
        dynamic FindDataSerializer(dynamic fileType);
    }
    public partial interface IDDemodMarkerHandler
    {
        double GetMarkerPosition(int index, bool p1);
        double GetMarkerXPositionInEyeDiagram(int index);
    }
    public partial interface IDDemodMeasInfoProvider
    {
        void DoResetEqualizerCoeffs();
    }
    public partial interface IDDemodResultViewModel
    {
        int ResultIndex { get; }
    }
    public partial interface IDeltaTraceHolder
    {
    }
    public partial interface IDialogService
    {
        dynamic Show(dynamic msgBox, dynamic p1, dynamic p2, bool p3, dynamic bottom, dynamic p5, bool p6);
        void Show(global::Keysight.XFramework.Presentation.XMessageBox messageBox);
        void Show(dynamic p0, global::System.Windows.FrameworkElement resultTitleControl, global::System.Action p2);
        void Show(global::Keysight.XFramework.Presentation.XMessageBox msgbox, dynamic p1, dynamic p2, bool p3, dynamic topLeft, dynamic p5);
        dynamic CloseAllPopups { get; }
    }
    public partial interface IDisplayHardkeyPanelViewDataEx
    {
    }
    public partial interface IDisplayTraceGestureCallback
    {
    }
    public partial class IdnModel
    {
        public IdnModel() { }
    }
    public partial interface IEscOpenShortCalHandler
    {
        void ClearIntermTraces();
        void DoOpenCalc();
        void DoShortCalc();
        void SaveIntermTrace();
    }
    public partial interface IEvmWindow
    {
    }
    public partial interface IExtLO
    {
        dynamic ParameterGroup { get; }
    }
    public partial interface IFMonitorSpectrum
    {
    }
    public partial interface IFmtFeature
    {
    }
    public partial interface IFreqResolveRule
    {
        dynamic Resolve(dynamic ifFixedFreq, dynamic value, object[] oparam);
    }
    public partial interface IFrontPanel
    {
        dynamic KeyboardLayout { get; }
    }
    public partial interface IGateInfoGestureCallback
    {
    }
    public partial interface IGestureCallback
    {
    }
    public partial interface IGpibService
    {
        event global::System.EventHandler GpibStatusChanged;
        bool IsListener { get; }
        bool IsRemote { get; }
        bool IsSRQ { get; }
        bool IsTalker { get; }
    }
    public partial interface IGridGestureCallback
    {
        void SetYAxisContext();
    }
    public partial interface IHaveMsrFormatParameterSetSerializer
    {
        global::Keysight.XFramework.Presentation.IMsrFormatParameterSetSerializer FormatParameterSetSerializer { get; }
    }
    public partial interface IHelpService
    {
    }
    public partial interface IInternalSourceCtrl
    {
        void SetAmplitudeReference();
        void SetFreqReference();
        global::Agilent.SA.InstInterfaces.IDataDictionary DataDictionary { get; }
        bool GetSrcAlcSupportedState { get; }
        bool IqAdjustmentAvail { get; }
        bool IsBBFreqOffsetSupported { get; }
        bool IsMultiSegmentSupported { get; }
        bool IsRFBlankingAllowed { get; }
        bool IsTriggerOutPolarityAllowed { get; }
        global::System.Action SourcePreset { get; }
    }
    public partial interface IIQCalibrationService
    {
        void DoIPortProbeClearCal();
        void DoQPortProbeClearCal();
    }
    public partial interface IIQCaptureMeasurement
    {
        void CopyMemoryToIQCapture();
    }
    public partial interface ILabel
    {
        global::System.Func<string> LabelFunc { get; set; }
        string Value { get; set; }
    }
    public partial interface ILicenseHandler
    {
        global::Keysight.XFramework.Presentation.ILogicalLicenseInfo GetLicenseInfo(string p0);
    }
    public partial interface ILimitParamFactory
    {
        void BuildLimit(dynamic value, dynamic value1);
        void CopyLimit(dynamic value, dynamic value1);
        void DeleteAllLimits();
        void DeleteLimit(dynamic value);
    }
    public partial interface IListDataObjConvertRule
    {
    }
    public partial interface ILogicalLicenseHandler
    {
        global::Keysight.XFramework.Presentation.ILogicalLicenseInfo GetLicenseInfo(string p0);
    }
    public partial interface ILogicalLicenseInfo
    {
        dynamic State { get; }
    }
    public partial interface ILogPlotLimitsHandler
    {
        dynamic CLimit();
    }
    public partial interface ILoMapping
    {
        bool HasSpurAvoidance { get; }
    }
    public partial interface ILteAdvActionHandlers
    {
        void CopyAutoToManual(dynamic data);
    }
    public partial interface ILtePvtInfo
    {
    }
    public partial interface ILteTraceResultViewModel
    {
        global::Keysight.XFramework.Common.EnumParamValue DlTraceData { get; }
        int TraceIndex0 { get; set; }
        global::Keysight.XFramework.Common.EnumParamValue UlTraceData { get; }
    }
    public partial class ImageResources
    {
        public static dynamic Bbiq_Adapter_Applied_I { get; set; }
        public static dynamic Bbiq_Adapter_Applied_Q { get; set; }
        public static dynamic Bbiq_Adapter_Factory_I { get; set; }
        public static dynamic Bbiq_Adapter_Factory_Q { get; set; }
        public static dynamic Bbiq_Cal_I { get; set; }
        public static dynamic Bbiq_Cal_IBar { get; set; }
        public static dynamic Bbiq_Cal_Isolation { get; set; }
        public static dynamic Bbiq_Cal_Q { get; set; }
        public static dynamic Bbiq_Cal_QBar { get; set; }
        public static dynamic Bbiq_Probe_Active_Adapter_113x { get; set; }
        public static dynamic Bbiq_Probe_Active_Adapter_1153 { get; set; }
        public static dynamic Bbiq_Probe_Active_I_113x { get; set; }
        public static dynamic Bbiq_Probe_Active_I_1153 { get; set; }
        public static dynamic Bbiq_Probe_Active_Q_113x { get; set; }
        public static dynamic Bbiq_Probe_Active_Q_1153 { get; set; }
        public static dynamic Bbiq_Probe_Adapter_Keysight_Dynamic_I { get; set; }
        public static dynamic Bbiq_Probe_Adapter_Keysight_Dynamic_Q { get; set; }
        public static dynamic Bbiq_Probe_Passive_Adapter { get; set; }
        public static dynamic Bbiq_Probe_Passive_I { get; set; }
        public static dynamic Bbiq_Probe_Passive_IBar { get; set; }
        public static dynamic Bbiq_Probe_Passive_Q { get; set; }
        public static dynamic Bbiq_Probe_Passive_QBar { get; set; }
        public ImageResources() { }
    }
    public partial interface IMapGestureCallback
    {
        void SetMarkerPosition(int markerIndex);
    }
    public partial interface IMarkersGestureCallback
    {
    }
    public partial interface IMcAcpCarrierInfoCollection
    {
        dynamic CurrentCarrierInfo { get; }
    }
    public partial interface IMeasDataDictionary
    {
    }
    public partial interface IMeasurementInfo
    {
        global::Keysight.XFramework.Presentation.IViewInfo ActiveViewInfo { get; set; }
        string Name { get; }
    }
    public partial class ImmediateScpiCommand
    {
        public virtual dynamic CallbackArgs { get; set; }
        public virtual dynamic CallbackDelegate { get; set; }
        public virtual string Name { get; set; }
        public ImmediateScpiCommand() { }
    }
    public partial interface IMonitorSpectrumResultTrace
    {
    }
    public partial interface IMsrFormatParameterSetSerializer
    {
        void SetConfiguration(dynamic p0, dynamic p1);
    }
    public partial interface INavigationService
    {
        dynamic SelectedResult { get; set; }
        dynamic SelectedResultSet { get; }
    }
    public partial interface INfDialogFactory
    {
    }
    public partial interface INFDialogHelper
    {
        bool CancalManualMode { get; set; }
        bool CancalOptPresel { get; set; }
        bool CancalUserCal { get; set; }
        global::System.Threading.ManualResetEvent WaitManualModeMsgClosedEvent { get; }
        global::System.Threading.ManualResetEvent WaitManualModeMsgLoadEvent { get; }
    }
    public partial interface INFManualModeMsgBox
    {
        void AbortManualMode();
        void ContinueManualMode();
        global::Keysight.XFramework.Presentation.NFDialogResult ShowMsg(string message, bool isManualCal);
    }
    public partial interface INFMsgBoxAdapter
    {
    }
    public partial interface INFProgressBarAdapter
    {
    }
    public partial interface INFUncertCalculator
    {
        dynamic Cmd { get; }
        dynamic Parameters { get; }
        dynamic Results { get; }
        dynamic SweepParameters { get; }
    }
    public enum InitialValueRange
    {
        YMax = 0,
        YMin = 1,
    }
    public enum InnerOffsetFreqDefineType
    {
        CenterToCenter = 0,
        CenterToEdge = 1,
        CtrToCtr = 2,
        CtrToEdge = 3,
        EdgeToCenter = 4,
        EdgeToCtr = 5,
        EdgeToEdge = 6,
        SubblockEdgeToEdge = 7,
        SubBlockEdgeToEdge = 8,
        SubblockEdgeTtoCenter = 9,
        SubBlockEdgeTtoCenter = 10,
    }
    public partial interface INoiseFigureActions
    {
        global::System.Action DoCalibrateNow { get; }
        global::System.Action DoDeleteUserCal { get; }
    }
    public partial interface INoiseFigureCalProfile
    {
        dynamic CalibrateProfiles();
        dynamic ClearProfileCalData();
        bool CheckingSignalPath { get; set; }
        dynamic ProfileCalStatus { get; }
    }
    public partial interface INoiseFigureENR
    {
        void FillENRTableFromSNS(global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.ENRTables p0);
    }
    public partial interface INoiseFigureExtLOController
    {
        global::Keysight.XFramework.Presentation.IExtLO DUTLO { get; }
        bool SelectingDUTLO { get; set; }
        bool SelectingSysLO { get; set; }
        global::Keysight.XFramework.Presentation.IExtLO SysLO { get; }
    }
    public partial interface INoiseFigureReferenceTrace
    {
        void Save();
        dynamic FreqList { get; }
        dynamic RefTrace1 { get; }
        dynamic RefTrace2 { get; }
        bool RefTracesOn { get; }
    }
    public partial interface INoiseFigureResults
    {
        double[] GetResultArrayByDataType(dynamic nF, bool isCorrected);
        bool OneMeasurementDone { get; }
    }
    public partial interface INoiseFigureSignalPathConfig
    {
        dynamic VerifySignalPath();
    }
    public enum InputCoupling
    {
        AC = 0,
        DC = 1,
    }
    public partial class InputImpedance
    {
        public static global::Keysight.XFramework.Presentation.InputImpedance Ohm50 { get; set; }
        public static global::Keysight.XFramework.Presentation.InputImpedance Ohm75 { get; set; }
        public InputImpedance() { }
    }
    public partial class InputMarkerX
    {
        public static dynamic Converter { get; set; }
        public static global::Keysight.XFramework.Common.ValueModifier<global::Keysight.XFramework.Presentation.ParamValue> Modifier { get; set; }
        public static dynamic Units { get; set; }
        public InputMarkerX() { }
    }
    public enum InterferenceOffsetSide
    {
        Negative = 0,
        Positive = 1,
    }
    public enum InterferenceRegionType
    {
        Inner = 0,
        NcWideBW = 1,
        Off = 2,
        Outer = 3,
    }
    public partial class InternalSourceCtrlEvents
    {
        public static event global::System.EventHandler UpdateArbMemoryFileListing;
        public InternalSourceCtrlEvents() { }
    }
    public partial class InterPluginConstants
    {
        public InterPluginConstants() { }
        public partial class MeasBar
        {
            public static string MeasBarBlockF { get; set; } = "MeasBarBlockF";
        }
    }
    public partial class IntSrcCommonFunctions
    {
        public static bool CheckAwgnSupported() => default;
        public IntSrcCommonFunctions() { }
    }
    public partial interface IOptimizePresel
    {
        bool AnyHighBandFreqsInMeasList(bool p0);
    }
    public partial interface IParamOwner
    {
        void NotifyParamChange();
    }
    public partial interface IParamValueEx
    {
    }
    public partial interface IPopupEventHandlers
    {
        bool WaitingForTriggerPopupEnabled { get; set; }
    }
    public partial interface IPowerMeterController
    {
    }
    public partial interface IPowerMeterPool
    {
        void DeleteCurrentDevice();
        void SelectDevice();
        int CurrentDeviceIndex { get; set; }
    }
    public partial interface IProgressBar
    {
        void AdvanceProgressBar();
        void ResetProgressBar();
        void SetProgressMax(int max);
        void UpdateText();
    }
    public partial interface IPulseScanCollectionProvider
    {
        dynamic GetSpectrumScans();
    }
    public enum IqAxisRotationType
    {
        Minus135Deg = 0,
        Minus45Deg = 1,
        Minus90Deg = 2,
        Plus135Deg = 3,
        Plus180Deg = 4,
        Plus45Deg = 5,
        Plus90Deg = 6,
        ZeroDeg = 7,
    }
    public partial interface IQpskEvmMarkerHandler
    {
        double GetMarkerPosition(int index, bool p1);
    }
    public partial interface IResultRecords
    {
    }
    public partial interface IRowDefinition
    {
        string CategoryName { get; }
        bool Enabled { get; }
        string Name { get; }
        global::Keysight.XFramework.Presentation.ICategory Parent { get; set; }
    }
    public partial interface ISAResourceManager
    {
        dynamic GetMessage(string p0);
    }
    public partial interface ISAResourceManagerFactory
    {
        global::Keysight.XFramework.Presentation.ISAResourceManager GetResourceManager(string p0);
    }
    public partial interface ISaveRecallService
    {
        void ExportAsDataToFile(global::Agilent.SA.Serialize.DataContainerType formatLimit);
        string GetDataDefaultDirectory(dynamic ampCorGroup);
        void ImportDataFromFile(global::Agilent.SA.Serialize.DataContainerType formatLimit);
    }
    public partial interface ISaveRecallServiceWpf
    {
        void SaveScreenImageToFile(dynamic capturedBitmap, ref string imagesFullFileName, bool p2, out global::System.Exception ex);
    }
    public partial interface IScatterPlotMarkerDataHandler
    {
        double GetScatterPlotMarkerAbsXPosition(int index);
        double GetScatterPlotMarkerAbsYPosition(int index);
        double GetScatterPlotMarkerScpiX(int index);
        double GetScatterPlotMarkerScpiY(int index);
    }
    public partial class IsDirty
    {
        public static bool Value { get; set; }
        public IsDirty() { }
    }
    public partial interface ISelectorSettingsPanel
    {
        bool SelectorVisible { get; }
    }
    public partial interface ISemDataDictionary
    {
    }
    public partial interface ISkinService
    {
        event global::System.EventHandler SkinsChanged;
    }
    public partial interface IStateManager
    {
        void Preset(dynamic mode);
        void RecallState(string p0);
        void SaveState(string p0, dynamic instrument);
    }
    public partial interface ISynchronizedSADisplay
    {
    }
    public partial interface ISystemApplication
    {
        string Model { get; }
    }
    public partial interface ISystemDataService
    {
        dynamic DataDictionary { get; }
    }
    public partial interface ITableColumn
    {
        string Name { get; }
    }
    public partial interface ITableRow
    {
        dynamic this[string valueColumnName] { get; set; }
        dynamic Values { get; }
    }
    public partial interface ITouchableBarHandler
    {
    }
    public partial interface ITouchableCircleHandler
    {
    }
    public partial interface ITraceGestureControllerHost
    {
    }
    public partial interface ITracesGestureCallback
    {
    }
    public partial interface ITraceView
    {
        bool IsConnectedWithCtrl { get; }
        bool IsMkrFreq { get; }
    }
    public partial interface IUiDispatchService
    {
        void ConditionalDispatch(global::System.Action action);
    }
    public partial interface IUiServiceProvider
    {
        TM0 Get<TM0>();
    }
    public partial interface IUncertCalcResults
    {
        event global::System.EventHandler TracesUpdated;
        bool IntCalValid { get; }
    }
    public partial interface IUndoRedoUnit
    {
    }
    public partial interface IUpdateControl
    {
        bool StopUpdate { get; set; }
    }
    public partial interface IViewController
    {
    }
    public partial interface IViewInfo
    {
        bool IsClonedForEdit { get; set; }
        bool IsSelectable { get; }
        bool IsUserGen { get; }
        string Label { get; }
        string Name { get; }
    }
    public partial interface IViewModelEx
    {
        global::Keysight.XFramework.Presentation.NameValue Name { get; }
    }
    public partial interface IViewServices
    {
        dynamic ServiceContext { get; }
    }
    public partial interface IViewTable
    {
        int Count { get; }
    }
    public partial interface IViewValueLifecycleNotifications
    {
        void Attach();
        void Detach();
    }
    public partial interface IViewValueLifecycleStatus
    {
    }
    public partial interface IViewValueServices
    {
    }
    public partial interface IVmaLimitsHandler
    {
    }
    public partial interface IXYTableUndoRedoManager
    {
    }
    public partial interface IZoomRectangleGestureCallback
    {
    }
    public enum KeyboardLayout
    {
        BoxKeyboard = 0,
        FourU = 1,
    }
    public enum KeyName
    {
        RF_PRESELECTOR_AVAIL = 0,
    }
    public partial class Keys
    {
        public static global::Keysight.XFramework.Common.ResourceString Context { get; set; } = "Context";
        public static global::Keysight.XFramework.Common.ResourceString DetectorAnnotation { get; set; } = "DetectorAnnotation";
        public static global::Keysight.XFramework.Common.ResourceString DUT { get; set; } = "DUT";
        public static global::Keysight.XFramework.Common.ResourceString MasksFileActionSetting { get; set; } = "MasksFileActionSetting";
        public static global::Keysight.XFramework.Common.ResourceString MeasData { get; set; } = "MeasData";
        public static global::Keysight.XFramework.Common.ResourceString POIAnnotation { get; set; } = "POIAnnotation";
        public static string RecallMaskSaveRecallPanel { get; set; } = "RecallMaskSaveRecallPanel";
        public static string SaveMaskSaveRecallPanel { get; set; } = "SaveMaskSaveRecallPanel";
        public Keys() { }
    }
    public partial class KeyStrings
    {
        public static string CenterFrequency { get; } = "CenterFrequency";
    }
    public partial class LabelStatus
    {
        public static int noLabel { get; set; } = 1; // the view data of NoLabelViewDataList: one
        public LabelStatus() { }
    }
    public partial class LanIdentifyState
    {
        public static global::Keysight.XFramework.Presentation.LanIdentifyState off { get; set; }
        public static global::Keysight.XFramework.Presentation.LanIdentifyState on { get; set; }
        public LanIdentifyState() { }
    }
    public enum LanStatus
    {
        Identify = 0,
        Normal = 1,
        Off = 2,
    }
    public partial class LanStatusDetect
    {
        public LanStatusDetect(global::System.Action onLanStatusUpdate) { }
        public LanStatusDetect() { }
    }
    public partial class LanStatusManager
    {
        public static void AddLanStatusNotifications(global::Keysight.XFramework.Presentation.LanStatusDetect p0) { }
        public static void RemoveLanStatusNotifications(global::Keysight.XFramework.Presentation.LanStatusDetect p0) { }
        public static dynamic CurrentLanStatus { get; set; }
        public LanStatusManager() { }
    }
    public enum LayoutChange
    {
        RecentLayouts = 0,
        RefreshAll = 1,
        RefreshLayoutRelated = 2,
        SingleSelection = 3,
        WindowSelection = 4,
    }
    public partial class LayoutEventArgs
    {
        public virtual dynamic LayoutChange { get; set; }
        public LayoutEventArgs() { }
    }
    public partial class LegacyAttenuationOffset
    {
        public LegacyAttenuationOffset() { }
    }
    public partial class LegacyCommandLogMode
    {
        public LegacyCommandLogMode() { }
    }
    public enum LegacyEmulationMode
    {
        HP8560E = 0,
        HP8561E = 1,
        HP8562E = 2,
        HP8563E = 3,
        HP8564E = 4,
        HP8565E = 5,
        HP8566A = 6,
        HP8566B = 7,
        HP8568A = 8,
        HP8568B = 9,
        PE4 = 10,
        PE5 = 11,
        PE6 = 12,
        PE7 = 13,
        PE8 = 14,
        PE9 = 15,
        PG1 = 16,
        PG2 = 17,
        PG3 = 18,
        PG4 = 19,
    }
    public partial class LegacyRBWVBWLimit
    {
        public LegacyRBWVBWLimit() { }
    }
    public partial class LegacySweepTimeRule
    {
        public LegacySweepTimeRule() { }
    }
    public partial class LegacySwpTimeLimit
    {
        public LegacySwpTimeLimit() { }
    }
    public partial class LicenseHandlerHelper
    {
        public LicenseHandlerHelper() { }
    }
    public partial class LimitMaskType
    {
        public LimitMaskType() { }
    }
    public enum LimitPassEnum
    {
        Fail = 0,
        FailMargin = 1,
        LIMIT_FAIL = 2,
        LIMIT_FAIL_MARGIN = 3,
        LIMIT_PASS = 4,
        LimitAndMarginPass = 5,
        LimitFail = 6,
        LimitPassEnumFail = 7,
        LimitPassEnumFailMargin = 8,
        LimitPassEnumPass = 9,
        LimitPassMarginFail = 10,
        Margin = 11,
        Pass = 12,
    }
    public enum LimitState
    {
        Line = 0,
        Manual = 1,
        Standard = 2,
        Table = 3,
    }
    public partial class LimitType
    {
        public static dynamic LimitFixed { get; set; }
        public static dynamic LimitRelative { get; set; }
        public static global::Keysight.XFramework.Presentation.LimitType Lower { get; set; }
        public static dynamic Off { get; set; }
        public static global::Keysight.XFramework.Presentation.LimitType Upper { get; set; }
        public LimitType() { }
    }
    public enum LimitXReference
    {
        LimitXRefRelativeToFrequency = 0,
        LimitXRefRelativeToSymbol = 1,
        LimitXRefRelativeToSymbolClock = 2,
    }
    public enum LimitXUnit
    {
        LimitXUnitFreq = 0,
        LimitXUnitSymbol = 1,
        LimitXUnitTime = 2,
    }
    public enum LimitYUnit
    {
        LimitYUnitDB = 0,
        LimitYUnitDBM = 1,
        LimitYUnitDegree = 2,
        LimitYUnitFreq = 3,
        LimitYUnitNone = 4,
        LimitYUnitPercent = 5,
        LimitYUnitTime = 6,
        LimitYUnitVolt = 7,
    }
    public enum LISNType
    {
        _50OHM = 0,
        ENV216 = 1,
        ESH2Z5 = 2,
        None = 3,
    }
    public partial class ListElementBooleanParamValue : global::Keysight.XFramework.Common.BooleanParamValue
    {
        public ListElementBooleanParamValue() { }
    }
    public partial class ListElementNumericParamValue : global::Keysight.XFramework.Common.NumericParamValue
    {
        public ListElementNumericParamValue() { }
    }
    public partial class ListParamNotifier : global::System.Collections.Specialized.INotifyCollectionChanged
    {
        event global::System.Collections.Specialized.NotifyCollectionChangedEventHandler global::System.Collections.Specialized.INotifyCollectionChanged.CollectionChanged { add { } remove { } }
        public ListParamNotifier(global::Keysight.XFramework.Presentation.ListParamValue yListParam) { }
        public ListParamNotifier() { }
    }
    public partial class ListParamValue : global::Keysight.XFramework.Presentation.ParamValue
    {
        public ListParamValue() { }
    }
    public partial class ListValueUtil
    {
        /// <summary>Copies the list's values into a new array of the list's length.</summary>
        public static void Copy(dynamic value, ref global::Keysight.SA.Data.SpannedArray<float> iVector)
        {
            var length = (int)value.Length;
            iVector = new global::Keysight.SA.Data.SpannedArray<float>(length);
            for (var i = 0; i < length; i++) iVector[i] = (float)value[i];
        }
        public static void Copy<TM0, TM1>(dynamic value, ref global::Keysight.SA.Data.SpannedArray<float> iTrace) => Copy(value, ref iTrace);
        public ListValueUtil() { }
    }
    public partial class LocalActionValue
    {
        public LocalActionValue() { }
    }
    public partial class LocalBoolCommand
    {
        public LocalBoolCommand() { }
    }
    public partial class LocalBoolValue
    {
        public LocalBoolValue() { }
    }
    public partial class LocalDataTable
    {
        public virtual global::Keysight.XFramework.Presentation.LocalDataTable AddBand(global::Keysight.XFramework.Presentation.TableBand worstFreq) { Bands.Add(worstFreq); return this; }
        public virtual void CancelNewRow() { }
        public virtual void FocusCurrentCell() { }
        public virtual void InsertNewRowAt(int p0) { }
        public virtual void Refresh() { }
        public virtual void RemoveAt(int p0, int p1) { }
        public virtual void RemoveAt(int value) { }
        public virtual dynamic ModelCollectionChangedNotifier { get; set; }
        public virtual bool ModelVirtualization { get; set; }
        public virtual bool NewRowExists { get; set; }
        public virtual global::System.Action<global::Keysight.XFramework.Presentation.IViewTable, global::Keysight.XFramework.Presentation.ITableRow, int> NewRowInitializationAction { get; set; }
        public virtual global::System.Func<int> RowCountFunction { get; set; }
        public virtual global::System.Func<dynamic, dynamic> RowIsVisibleFunc { get; set; }
        public virtual dynamic SourceSyncRoot { get; set; }
        public virtual global::System.Action UpdateResultSource { get; set; }
        public virtual bool UseResetWhenRowSizeIsChanged { get; set; }
        public partial class TableCollectionChangedNotifier : global::Keysight.XFramework.Presentation.TableCollectionChangedNotifier
        {
            public virtual void Reset() { }
            public TableCollectionChangedNotifier() { }
        }
    }
    public partial class LocalDataTableDetailControls : global::System.Windows.Controls.Control
    {
        public static readonly global::System.Windows.DependencyProperty HeaderProperty = global::System.Windows.DependencyProperty.Register("Header", typeof(object), typeof(LocalDataTableDetailControls));
        public dynamic Header { get => (dynamic)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public static readonly global::System.Windows.DependencyProperty IsColumnHeadersVisibleProperty = global::System.Windows.DependencyProperty.Register("IsColumnHeadersVisible", typeof(object), typeof(LocalDataTableDetailControls));
        public dynamic IsColumnHeadersVisible { get => (dynamic)GetValue(IsColumnHeadersVisibleProperty); set => SetValue(IsColumnHeadersVisibleProperty, value); }
        public static readonly global::System.Windows.DependencyProperty UsageProperty = global::System.Windows.DependencyProperty.Register("Usage", typeof(object), typeof(LocalDataTableDetailControls));
        public dynamic Usage { get => (dynamic)GetValue(UsageProperty); set => SetValue(UsageProperty, value); }
        public LocalDataTableDetailControls() { }
    }
    public partial class LocalDoubleValue
    {
        public LocalDoubleValue() { }
    }
    public partial class LocalDoubleValueEx
    {
        public LocalDoubleValueEx() { }
    }
    public partial class LocalEnumValue<T0>
    {
        public LocalEnumValue() { }
    }
    public partial class LocalEnumValueEx<T0>
    {
        public LocalEnumValueEx() { }
    }
    public partial class LocalLabel
    {
        public LocalLabel() { }
    }
    public partial class LocalNumericValue
    {
        public LocalNumericValue() { }
    }
    public partial class LocalStringValue
    {
        public LocalStringValue() { }
    }
    public partial class LocalStringValueEx
    {
        public LocalStringValueEx() { }
    }
    public partial class LogicalOperatorParamValue
    {
        public LogicalOperatorParamValue() { }
    }
    public partial class LogPlotLimit
    {
        public virtual dynamic PassFail { get; set; }
        public virtual bool ResultTraceDisplayOn { get; set; }
        public virtual int ResultTraceIndex { get; set; }
        public LogPlotLimit() { }
    }
    /// <summary>A log plot trace: its values (none until it is made with some) and the offsets they were measured over.</summary>
    public partial class LogPlotListValue : global::Keysight.SA.Data.SAListValue
    {
        private double[] _values = new double[0];
        public LogPlotListValue(double[] p0) { _values = p0 ?? new double[0]; }
        protected override global::System.Array Items => _values;
        public override int Length { get => _values.Length; set => global::System.Array.Resize(ref _values, value); }
        public override global::System.Collections.IList HookBuffer { get => _values; set => _values = (double[])value; }
        public virtual double StartOffset { get; set; }
        public virtual double StopOffset { get; set; }
        public LogPlotListValue() { }
    }
    public partial class LogPlotMeasurement
    {
        public static bool HasDdsLoopLo(dynamic data) => default;
        public LogPlotMeasurement() { }
    }
    public partial class LOModeUtilities
    {
        public static bool PhaseNoiseOptimizationIsAvailable => false;
    }
    public enum LossCompMode
    {
        Off = 0,
        Fixed = 1,
    }
    public enum LowNoisePathLockEnum
    {
        LOCK_OFF = 0,
        LOCK_ON = 1,
        NORM = 2,
    }
    public enum LPFilter
    {
        Hold = 0,
        lpf100kHz = 1,
        lpf15kHz = 2,
        lpf300Hz = 3,
        lpf300kHz = 4,
        lpf30kHz = 5,
        lpf3kHz = 6,
        lpf80kHz = 7,
        lpfManual2 = 8,
        lpfOff = 9,
        Manual = 10,
    }
    public partial class LPSUtil
    {
        public static dynamic GetResultCategories(dynamic data) => default;
        public LPSUtil() { }
    }
    public enum LteAdvCarrierAllocType
    {
        Contiguous = 0,
        FragmentedCarriers = 1,
    }
    public partial class LteAdvEvmParamsChecker
    {
        public static bool IsLteAdvLicensed(dynamic p0) => false;
        public static bool IsNBIoT_eMTCLicensed(dynamic p0) => false;
        public LteAdvEvmParamsChecker() { }
    }
    public partial class LteAdvNameStrings
    {
        public static global::System.Collections.Generic.List<dynamic> LteAdvPowerMeasParamSet { get; set; } = new global::System.Collections.Generic.List<dynamic>();
        public LteAdvNameStrings() { }
    }
    public partial class LteAdvUtils
    {
        public static bool CheckEnhancedLicense(dynamic nbIot) => default;
        public static dynamic GetOffsetFreqOrFrequencyLabel(dynamic carrierFrequencyType) => default;
        public static dynamic GetOffsetOrAbsoluteFrequency(dynamic carrierFrequencyType, dynamic carrierFreqOffset, dynamic carrierFrequency) => default;
        public static dynamic GetTotalPowerHeader(int i) => default;
        public LteAdvUtils() { }
    }
    public enum LteAFormatType
    {
        F1 = 0,
    }
    public enum LteCellIdMode
    {
        Auto = 0,
    }
    public partial class LteCevmMeasurementMethod
    {
        public LteCevmMeasurementMethod() { }
    }
    public partial class LteCevmUlSyncType
    {
        public static global::Keysight.XFramework.Presentation.LteCevmUlSyncType PilotTones { get; set; }
        public LteCevmUlSyncType() { }
    }
    public enum LteCurrentTxNbType
    {
        Transmit1 = 0,
    }
    public partial class LteCyclicDelayDiversity
    {
        public LteCyclicDelayDiversity() { }
    }
    public partial class LteDwGPUpConfigType
    {
        public LteDwGPUpConfigType() { }
    }
    public partial class LteEqTraining
    {
        public static global::Keysight.XFramework.Presentation.LteEqTraining Automatic { get; set; }
        public LteEqTraining() { }
    }
    public partial class LteEvmMeasurementType
    {
        public static string StrDemodPuschArrayActive { get; } = "StrDemodPuschArrayActive";
        public static string StrDemodPuschArrayActiveAuto { get; } = "StrDemodPuschArrayActiveAuto";
        public static string StrDemodPuschArrayAutoSync { get; } = "StrDemodPuschArrayAutoSync";
        public static string StrDemodPuschArrayAutoSyncAuto { get; } = "StrDemodPuschArrayAutoSyncAuto";
        public static string StrDemodPuschArrayBoost { get; } = "StrDemodPuschArrayBoost";
        public static string StrDemodPuschArrayBoostAuto { get; } = "StrDemodPuschArrayBoostAuto";
        public static string StrDemodPuschArrayBoostCoupled { get; } = "StrDemodPuschArrayBoostCoupled";
        public static string StrDemodPuschArrayCount { get; } = "StrDemodPuschArrayCount";
        public static string StrDemodPuschArrayCSFieldFromDCI { get; } = "StrDemodPuschArrayCSFieldFromDCI";
        public static string StrDemodPuschArrayCSFieldFromDCIAuto { get; } = "StrDemodPuschArrayCSFieldFromDCIAuto";
        public static string StrDemodPuschArrayDeltaSS { get; } = "StrDemodPuschArrayDeltaSS";
        public static string StrDemodPuschArrayDeltaSSAuto { get; } = "StrDemodPuschArrayDeltaSSAuto";
        public static string StrDemodPuschArrayDmrsAlpha { get; } = "StrDemodPuschArrayDmrsAlpha";
        public static string StrDemodPuschArrayDmrsAlphaAuto { get; } = "StrDemodPuschArrayDmrsAlphaAuto";
        public static string StrDemodPuschArrayDmrsAlphaCoupled { get; } = "StrDemodPuschArrayDmrsAlphaCoupled";
        public static string StrDemodPuschArrayDmrsGroup { get; } = "StrDemodPuschArrayDmrsGroup";
        public static string StrDemodPuschArrayDmrsGroupAuto { get; } = "StrDemodPuschArrayDmrsGroupAuto";
        public static string StrDemodPuschArrayDmrsGroupCoupled { get; } = "StrDemodPuschArrayDmrsGroupCoupled";
        public static string StrDemodPuschArrayDmrsPower { get; } = "StrDemodPuschArrayDmrsPower";
        public static string StrDemodPuschArrayDmrsPowerAuto { get; } = "StrDemodPuschArrayDmrsPowerAuto";
        public static string StrDemodPuschArrayDmrsPowerCoupled { get; } = "StrDemodPuschArrayDmrsPowerCoupled";
        public static string StrDemodPuschArrayDmrsSeq { get; } = "StrDemodPuschArrayDmrsSeq";
        public static string StrDemodPuschArrayDmrsSeqAuto { get; } = "StrDemodPuschArrayDmrsSeqAuto";
        public static string StrDemodPuschArrayDmrsSeqCoupled { get; } = "StrDemodPuschArrayDmrsSeqCoupled";
        public static string StrDemodPuschArrayFreqHopNsb { get; } = "StrDemodPuschArrayFreqHopNsb";
        public static string StrDemodPuschArrayFreqHopNsbAuto { get; } = "StrDemodPuschArrayFreqHopNsbAuto";
        public static string StrDemodPuschArrayFreqHopOffset { get; } = "StrDemodPuschArrayFreqHopOffset";
        public static string StrDemodPuschArrayFreqHopOffsetAuto { get; } = "StrDemodPuschArrayFreqHopOffsetAuto";
        public static string StrDemodPuschArrayFreqHopping { get; } = "StrDemodPuschArrayFreqHopping";
        public static string StrDemodPuschArrayFreqHoppingAuto { get; } = "StrDemodPuschArrayFreqHoppingAuto";
        public static string StrDemodPuschArrayIndex { get; } = "StrDemodPuschArrayIndex";
        public static string StrDemodPuschArrayLayerIdx { get; } = "StrDemodPuschArrayLayerIdx";
        public static string StrDemodPuschArrayLayerIdxAuto { get; } = "StrDemodPuschArrayLayerIdxAuto";
        public static string StrDemodPuschArrayMirroring { get; } = "StrDemodPuschArrayMirroring";
        public static string StrDemodPuschArrayMirroringCoupled { get; } = "StrDemodPuschArrayMirroringCoupled";
        public static string StrDemodPuschArrayModType { get; } = "StrDemodPuschArrayModType";
        public static string StrDemodPuschArrayModTypeAuto { get; } = "StrDemodPuschArrayModTypeAuto";
        public static string StrDemodPuschArrayModTypeCoupled { get; } = "StrDemodPuschArrayModTypeCoupled";
        public static string StrDemodPuschArrayNDmrs1 { get; } = "StrDemodPuschArrayNDmrs1";
        public static string StrDemodPuschArrayNDmrs1Auto { get; } = "StrDemodPuschArrayNDmrs1Auto";
        public static string StrDemodPuschArrayNDmrs2 { get; } = "StrDemodPuschArrayNDmrs2";
        public static string StrDemodPuschArrayNDmrs2Auto { get; } = "StrDemodPuschArrayNDmrs2Auto";
        public static string StrDemodPuschArrayOCC { get; } = "StrDemodPuschArrayOCC";
        public static string StrDemodPuschArrayOCCAuto { get; } = "StrDemodPuschArrayOCCAuto";
        public static string StrDemodPuschArrayRbEnd { get; } = "StrDemodPuschArrayRbEnd";
        public static string StrDemodPuschArrayRbEndAuto { get; } = "StrDemodPuschArrayRbEndAuto";
        public static string StrDemodPuschArrayRbEndCoupled { get; } = "StrDemodPuschArrayRbEndCoupled";
        public static string StrDemodPuschArrayRbStart { get; } = "StrDemodPuschArrayRbStart";
        public static string StrDemodPuschArrayRbStartAuto { get; } = "StrDemodPuschArrayRbStartAuto";
        public static string StrDemodPuschArrayRbStartCoupled { get; } = "StrDemodPuschArrayRbStartCoupled";
        public static string StrDemodPuschArraySyncSlot { get; } = "StrDemodPuschArraySyncSlot";
        public static string StrDemodPuschArraySyncSlotAuto { get; } = "StrDemodPuschArraySyncSlotAuto";
        public static string StrDemodPuschArrayUseChParams { get; } = "StrDemodPuschArrayUseChParams";
        public static string StrDemodPuschArrayUseChParamsAuto { get; } = "StrDemodPuschArrayUseChParamsAuto";
        public static string StrDemodPuschArrayUseCSFromDCI { get; } = "StrDemodPuschArrayUseCSFromDCI";
        public static string StrDemodPuschArrayUseCSFromDCIAuto { get; } = "StrDemodPuschArrayUseCSFromDCIAuto";
        public static string StrDemodPuschSlotBoost { get; } = "StrDemodPuschSlotBoost";
        public static string StrDemodPuschSlotDmrsAlpha { get; } = "StrDemodPuschSlotDmrsAlpha";
        public static string StrDemodPuschSlotDmrsGroup { get; } = "StrDemodPuschSlotDmrsGroup";
        public static string StrDemodPuschSlotDmrsPower { get; } = "StrDemodPuschSlotDmrsPower";
        public static string StrDemodPuschSlotDmrsSeq { get; } = "StrDemodPuschSlotDmrsSeq";
        public static string StrDemodPuschSlotMirroring { get; } = "StrDemodPuschSlotMirroring";
        public static string StrDemodPuschSlotModType { get; } = "StrDemodPuschSlotModType";
        public static string StrDemodPuschSlotRbEnd { get; } = "StrDemodPuschSlotRbEnd";
        public static string StrDemodPuschSlotRbStart { get; } = "StrDemodPuschSlotRbStart";
        public static string StrDemodPuschSlotStart { get; } = "StrDemodPuschSlotStart";
    }
    public partial class LteEvmMinimization
    {
        public static global::Keysight.XFramework.Presentation.LteEvmMinimization Auto { get; set; }
        public LteEvmMinimization() { }
    }
    public partial class LteEvmWindowLength
    {
        public static global::Keysight.XFramework.Presentation.LteEvmWindowLength AutoOptimize { get; set; }
        public LteEvmWindowLength() { }
    }
    public enum LteFddLocationType
    {
        Lower = 0,
        Upper = 1,
    }
    public enum LteFrameIndexNum
    {
        FrameIndex1 = 0,
    }
    public partial class LteOcc
    {
        public LteOcc() { }
    }
    public enum LteOsIndexType
    {
        OS6 = 0,
    }
    public partial class LteParamNames
    {
        public static global::Keysight.XFramework.Common.ResourceString NumComponentCarriers { get; set; } = "NumComponentCarriers";
        public LteParamNames() { }
    }
    public partial class LtePDCCHDecodeType
    {
        public static global::Keysight.XFramework.Presentation.LtePDCCHDecodeType Auto { get; set; }
        public LtePDCCHDecodeType() { }
    }
    public partial class LteStandards
    {
        public static global::Keysight.XFramework.Presentation.LteStandards NbIot { get; set; }
        public LteStandards() { }
    }
    public partial class LteSymbolTimeAdj
    {
        public static global::Keysight.XFramework.Presentation.LteSymbolTimeAdj UserSpecified { get; set; }
        public LteSymbolTimeAdj() { }
    }
    public partial class LteSyncType
    {
        public static global::Keysight.XFramework.Presentation.LteSyncType LteSyncTypeEPDCCH { get; set; }
        public static global::Keysight.XFramework.Presentation.LteSyncType PSync { get; set; }
        public LteSyncType() { }
    }
    public partial class LteUlDlAllocationType
    {
        public LteUlDlAllocationType() { }
    }
    public partial class MAMarker
    {
        public static bool CheckMaMAvailable(bool p0) => default;
        public MAMarker() { }
    }
    public enum MarkerBandCalc
    {
        Mean = 0,
        Rms = 1,
    }
    public partial class MarkerCommon
    {
        public static bool IsTraceSpecOrSpecAvg(int traceNumber) => default;
        public MarkerCommon() { }
    }
    public partial class MarkerDataHandler
    {
        public virtual global::Agilent.SA.Measurements.MarkerDepInfos.MarkerType GetMarkerType(int index) => default;
        public MarkerDataHandler() { }
    }
    public partial class MarkerDepInfos
    {
        public MarkerDepInfos() { }
        public enum MarkerType
        {
            Band = 0,
            Delta = 1,
            DELTA_PAIR = 2,
            DeltaFixed = 3,
            Fix = 4,
            Fixed = 5,
            Function = 6,
            MarkerDelta = 7,
            Noise = 8,
            Normal = 9,
            Off = 10,
            OffsetNormalRef = 11,
            On = 12,
            op_from_int = 13,
            Ref = 14,
            Reference = 15,
            Span = 16,
            Table = 17,
            TimeCorrelatedDelta = 18,
            TMKR = 19,
            Trace = 20,
            TraceOff = 21,
            TraceRef = 22,
        }
    }
    public partial class MarkerDisplayInfo
    {
        public virtual global::System.Collections.Generic.IEnumerable<int> GetBandMarkerIndexesAt(global::System.Windows.Point position) => default;
        public virtual global::System.Collections.Generic.IEnumerable<int> GetMarkerIndexesAt(global::System.Windows.Point position) => default;
        public MarkerDisplayInfo() { }
    }
    public partial class MarkerFunctionUtils
    {
        public virtual void UpdateBandLeftOnBandLeftDisplayValueChanged(dynamic data) { }
        public virtual void UpdateBandRightOnBandRightDisplayValueChanged(dynamic data) { }
        public virtual void UpdateBandSpanOnBandSpanDisplayValueChanged(dynamic data) { }
        public virtual void UpdateMarkerXOnMarkerXDisplayValueChanged(dynamic data) { }
        public MarkerFunctionUtils() { }
    }
    public enum MarkerPolar
    {
        Polar = 0,
        Rect = 1,
    }
    public partial class MarkerTraceEnum
    {
        public static dynamic Graph1 { get; set; } = 1;
        public static dynamic Graph2 { get; set; } = 2;
        public static dynamic Graph3 { get; set; } = 3;
        public static dynamic Trace1 { get; set; }
        public static dynamic Trace2 { get; set; }
        public static dynamic Trace3 { get; set; }
        public static global::Keysight.XFramework.Presentation.MarkerTraceEnum TraceMarker1 { get; set; }
        public static dynamic TraceOne { get; set; }
        public static dynamic TracePrimary { get; set; }
        public static dynamic TraceQuaternary { get; set; }
        public static dynamic TraceQuinary { get; set; }
        public static dynamic TraceSecondary { get; set; }
        public static dynamic TraceSenary { get; set; }
        public static dynamic TraceTertiary { get; set; }
        public static dynamic TraceThree { get; set; }
        public static dynamic TraceTwo { get; set; }
        public MarkerTraceEnum() { }
    }
    public enum MarkerTraces
    {
        Result = 0,
        Spectrum = 1,
    }
    public enum MarkerTraceType_GsmEdge
    {
        Fall = 0,
        MaxHold = 1,
        MinHold = 2,
        RfEnvelope = 3,
        Rise = 4,
    }
    public enum MAXFFTWidth
    {
        Auto = 0,
        I168kHz = 1,
        I18MHz = 2,
        I25MHz = 3,
        I29kHz = 4,
        I32MHz = 5,
        I412kHz = 6,
        I44MHz = 7,
        I4kHz = 8,
        IMax = 9,
        IMix = 10,
    }
    public partial class MaxHoldTimeType
    {
        public MaxHoldTimeType() { }
    }
    public partial class MaxMixerLevelRule
    {
        public MaxMixerLevelRule() { }
    }
    public enum McCarrierFreqType
    {
        Absolute = 0,
        Offset = 1,
    }
    public enum McPowerResultsSelection
    {
        McPowerResultsSelection_Both = 0,
        McPowerResultsSelection_Normal = 1,
        OuterAndInner = 2,
        OuterOnly = 3,
    }
    public partial class McViewSelection
    {
        public static global::Keysight.XFramework.Presentation.McViewSelection CarrierInfo { get; set; }
        public McViewSelection() { }
    }
    public partial class MeasAdvancedPanelView
    {
        public MeasAdvancedPanelView() { }
    }
    public enum MeasBarMode
    {
        Nfig4U = 0,
        Nfig6U = 1,
        Normal4U = 2,
        Normal6U = 3,
        Vma4U = 4,
        Vma6U = 5,
    }
    public partial class MeasConfig : global::Xsa.Measurement.Core.IMeasConfig
    {
        public virtual bool SupportAmpcor { get; set; }
        public virtual bool Support_SW_Preselection { get; set; }
        public virtual bool SupportAuxWB { get; set; }
        public virtual bool SupportSteppedBuckets { get; set; }
        public MeasConfig() { }
    }
    public partial class MeasEnumSupportTable<T0>
    {
        public virtual dynamic this[global::Keysight.XFramework.Presentation.AnalogOutMode mode] { get => default; set { } }
        public MeasEnumSupportTable() { }
    }
    public partial class MeasIDConstants
    {
        public static string External1TriggerLevel { get; set; }
        public static string External1TriggerSlope { get; set; }
        public static dynamic External1TriggerZeroSpanDelayComp { get; set; }
        public static string External2TriggerLevel { get; set; }
        public static string External2TriggerSlope { get; set; }
        public static dynamic External2TriggerZeroSpanDelayComp { get; set; }
        public MeasIDConstants() { }
    }
    public enum MeasMethodEnum
    {
        Cpower = 0,
        Rfenv = 1,
        RssI = 2,
        Tseq = 3,
    }
    public partial class MeasResultAmpCorrMode
    {
        public MeasResultAmpCorrMode() { }
    }
    public partial class MeasResultLimitMode
    {
        public MeasResultLimitMode() { }
    }
    public enum MeasResultOutputFormat
    {
        Html = 0,
        Pdf = 1,
    }
    public enum MeasResultScreenMode
    {
        Black = 0,
        Screen = 1,
        White = 2,
    }
    public partial class MeasResultsType
    {
        public static dynamic CodePowerTotal { get; set; }
        public static dynamic Control { get; set; }
        public static global::Keysight.XFramework.Presentation.MeasResultsType Rel { get; set; }
        public static global::Keysight.XFramework.Presentation.MeasResultsType Relative { get; set; }
        public MeasResultsType() { }
    }
    public enum MeasSetupHardkeyPanelViewDataEx
    {
        UnsupportedStandards = 0,
    }
    public enum MeasTypeEnum
    {
        EnvelopePower = 0,
        RfBurstEnvelopePower = 1,
        RfBurstPhase = 2,
        SlotPhase = 3,
        Threshold = 4,
    }
    public enum MeasTypeSelection
    {
        Specified = 0,
        Measured = 1,
        MultiValueComplete = 2,
    }
    public partial class MeasurementDataKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString PausingKey { get; set; } = "m_isPausing";
        public MeasurementDataKeys() { }
    }
    public enum MeasurementDataType
    {
        All = 0,
        AllData = 1,
        DanDistList = 2,
        DanTrace = 3,
        DescriptionWordOnlyInformation = 4,
        DescriptionWordOnlyInformation_full = 5,
        FLD = 6,
        FLDPulseTableData = 7,
        FscScanTable = 8,
        FscSignalList = 9,
        Histogram = 10,
        Invalid = 11,
        ListData = 12,
        LteCaptureData = 13,
        Measurement = 14,
        Playback = 15,
        PulseAmpData = 16,
        PulsePhaseData = 17,
        Recording = 18,
        ReferenceIQData = 19,
        ScanTableData = 20,
        SignalList = 21,
        Trace = 22,
        TraceData = 23,
        Traces = 24,
        Unknown = 25,
    }
    public partial class MeasurementInfo
    {
        public virtual dynamic CategoryEnableData { get; set; }
        public virtual string CategoryName { get; set; }
        public virtual dynamic MeasEnableData { get; set; }
        public virtual string MeasName { get; set; }
        public virtual dynamic UpdateMeasNameHandler { get; set; }
        public virtual dynamic UpdateResultHandler { get; set; }
        public MeasurementInfo() { }
    }
    public partial class MeasurementInfoItemDefinition
    {
        public virtual bool Enabled { get; set; }
        public virtual dynamic EnableData { get; set; }
        public virtual dynamic UpdateResultHandler { get; set; }
        public virtual string Value { get; set; }
        public MeasurementInfoItemDefinition() { }
    }
    public enum MeasurementPauseOperator
    {
        GreaterThan = 0,
        GreaterThanOrEqual = 1,
        IsFalse = 2,
        IsTrue = 3,
        LessThan = 4,
        LessThanOrEqual = 5,
    }
    public partial class MeasurementViewModelBase : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public virtual void RemoveResultSet(global::Keysight.XFramework.Presentation.ResultSetViewModel p0) { }
        public MeasurementViewModelBase() { }
    }
    public enum MeasureMethod
    {
        JQH9095 = 0,
        NARROW = 1,
        PerAggregateSweep = 2,
    }
    public partial class MeasUtil
    {
        public static dynamic StateActionIndex1(global::Agilent.SA.InstInterfaces.IDataDictionary data, dynamic yAutoScale, int iTrc) => default;
        public static global::Keysight.SA.Data.IParameter StateIndex1(dynamic dataDictionary, dynamic yCoordinate, int p2) => default;
        public MeasUtil() { }
    }
    public partial class MemoryManager
    {
        public MemoryManager() { }
        public partial class SpannedArray<T0>
        {
            public static implicit operator int(global::Keysight.XFramework.Presentation.MemoryManager.SpannedArray<T0> value) => default;
            public SpannedArray() { }
        }
    }
    public partial class MessageBoxIcon
    {
        public static dynamic Error { get; set; }
        public static dynamic Hourglass { get; set; }
        public static global::Keysight.XFramework.Presentation.MessageBoxIcon Information { get; set; }
        public static dynamic None { get; set; }
        public static global::Keysight.XFramework.Presentation.MessageBoxIcon Question { get; set; }
        public const global::Keysight.XFramework.Presentation.MessageBoxIcon Warning = null;
        public MessageBoxIcon() { }
    }
    public enum MessageBoxStyle
    {
        Modal = 0,
        YesNo = 1,
    }
    public partial class MetadataBase
    {
        public MetadataBase() { }
    }
    public enum MetricsModulationType
    {
        _256Qam = 0,
        _32Qam = 1,
        _64Qam = 2,
        _8Qam = 3,
        OffsetQpsk = 4,
        Psk2 = 5,
        Psk3 = 6,
        Psk4 = 7,
        Psk8 = 8,
        Qpsk = 9,
        SixteenQam = 10,
        Unsupported = 11,
    }
    public enum MicrowavePathEnum
    {
        Standard = 0,
        LowNoise = 1,
        LNP = 1,
        MicrowavePreselectBypass = 2,
        Bypass = 2,
        FullBypass = 3,
        Full = 3,
    }
    public partial class MirrorSpectrum
    {
        public MirrorSpectrum() { }
    }
    public enum MixerIFPath
    {
        Aux = 0,
        Conv2x = 1,
        NormalIF = 2,
        User = 3,
    }
    public partial class MixerSetup
    {
        public virtual dynamic Harmonic { get; set; }
        public virtual dynamic LODoubler { get; set; }
        public virtual dynamic MaxFreq { get; set; }
        public virtual dynamic MinFreq { get; set; }
        public virtual int NumBands { get; set; }
        public MixerSetup() { }
    }
    public partial class MmrAmptd
    {
        public MmrAmptd() { }
        public partial class Key
        {
            public Key() { }
        }
    }
    public partial class MmrGraph
    {
        public MmrGraph() { }
    }
    public partial class MmrPowerDisplayUnit
    {
        public MmrPowerDisplayUnit() { }
    }
    public enum Mode
    {
        Bts = 0,
        Ms = 1,
    }
    public partial class ModelViewModelBase
    {
        public ModelViewModelBase() { }
    }
    public partial class ModeOfOperationsType
    {
        public static global::Keysight.XFramework.Presentation.ModeOfOperationsType GuardBand { get; set; }
        public static global::Keysight.XFramework.Presentation.ModeOfOperationsType InBand { get; set; }
        public static global::Keysight.XFramework.Presentation.ModeOfOperationsType NA { get; set; }
        public static global::Keysight.XFramework.Presentation.ModeOfOperationsType StandAlone { get; set; }
        public static dynamic Undefined { get; set; }
        public ModeOfOperationsType() { }
    }
    public partial class ModFormat
    {
        public virtual object GetGuiName() => default;
        public static implicit operator global::Keysight.XFramework.Presentation.ModFormat(float value) => default;
        public ModFormat() { }
    }
    public enum ModFormatType
    {
        BPSK = 0,
        PS = 1,
        Q16QAM = 2,
        Q64QAM = 3,
        QPSK = 4,
    }
    public enum ModulationFormat
    {
        APCO_FSK = 0,
        APSK128_R6 = 1,
        Apsk16 = 2,
        APSK16 = 3,
        APSK16_R3 = 4,
        Apsk32 = 5,
        APSK32 = 6,
        APSK32_R4 = 7,
        APSK32_R5 = 8,
        APSK64_R5 = 9,
        APSK64_R6 = 10,
        APSK64_R7 = 11,
        Arbitrary_8_PSK = 12,
        Ask2 = 13,
        Ask4 = 14,
        Auto8PSK = 15,
        Binary_ASK = 16,
        Binary_CPSR = 17,
        Binary_FSK = 18,
        Bpsk = 19,
        BPSK = 20,
        Cpm = 21,
        Cpm3Ch16State = 22,
        CpmFm1_25 = 23,
        CpmFm1_25_SYM1 = 24,
        CQPSK_C4FM = 25,
        CustomCpmFreqMod = 26,
        CustomFsk = 27,
        CustomSym = 28,
        D8_PSK = 29,
        D8_PSK_Differential = 30,
        Differential_16_APSK = 31,
        Differential_16APSK_R4 = 32,
        Differential_32_APSK = 33,
        Differential_32APSK_R8 = 34,
        Dqpsk = 35,
        Eight_FSK = 36,
        Fmsk = 37,
        Four_FSK = 38,
        Fsk = 39,
        Fsk2 = 40,
        FSK2 = 41,
        Fsk4 = 42,
        GMSK = 43,
        Ipsk = 44,
        Msk = 45,
        MSK = 46,
        MSK_Type2 = 47,
        Offset_QPSK = 48,
        OffsetQPSK = 49,
        Oqpsk = 50,
        P25 = 51,
        PI_4_Differential_QPSK = 52,
        PI_4_QPSK = 53,
        PI_4_QPSK_TD = 54,
        Pi4Dqpsk = 55,
        Pi8Dpsk2Ring = 56,
        Pi8Dpsk3Ring = 57,
        PiBpsk = 58,
        Psk8 = 59,
        Qam1024 = 60,
        QAM1024 = 61,
        Qam128 = 62,
        QAM128 = 63,
        Qam16 = 64,
        QAM16 = 65,
        Qam16384 = 66,
        Qam256 = 67,
        QAM256 = 68,
        Qam32 = 69,
        QAM32 = 70,
        QAM4 = 71,
        Qam4096 = 72,
        Qam512 = 73,
        QAM512 = 74,
        Qam64 = 75,
        QAM64 = 76,
        QAM64_12T = 77,
        QAM64_DVB = 78,
        QAM64_Flat = 79,
        QamHw1024 = 80,
        QamHw128 = 81,
        QamHw16 = 82,
        QamHw256 = 83,
        QamHw32 = 84,
        Qpsk = 85,
        QPSK = 86,
        QPSK_Differential = 87,
        Sixteen_FSK = 88,
        TD_SCDMA = 89,
        TIA_FSK = 90,
        Two_FSK = 91,
        Vsb16 = 92,
        Vsb8 = 93,
        WCDMA = 94,
    }
    public enum ModulationModel
    {
        NR5GEvmAvgEnable = 0,
        NR5GEvmNumberOfAverages = 1,
        NR5GEvmProgressPercentage = 2,
    }
    public partial class MonitorSpectrumLimit
    {
        public virtual dynamic PassFail { get; set; }
        public virtual bool RelToRL { get; set; }
        public virtual dynamic Spectrum { get; set; }
        public virtual dynamic TraceNum { get; set; }
        public virtual bool Upper { get; set; }
        public MonitorSpectrumLimit() { }
    }
    public partial class MonitorSpectrumTraceUpdateUtil
    {
        public static string GetTraceAnnotationLabel(int i, dynamic data) => default;
        /// <summary>Hands the screen's update on for each trace the measurement holds a result trace for (none until a result).</summary>
        public static void UpdateResult(global::System.Action<int, bool> updateTraceVisibility, global::System.Action<int> updateTraceWithOnePoint, global::System.Action<int> updateTrace, dynamic resultTraceHolders, dynamic data)
        {
            for (var i = 0; i < resultTraceHolders.Length; i++) updateTrace(i);
        }
        public MonitorSpectrumTraceUpdateUtil() { }
    }
    public partial class MouseActionEventManager
    {
        public MouseActionEventManager(object p0, global::Keysight.XFramework.Presentation.IGestureCallback p1) { }
        public virtual void Subscribe() { }
        public virtual void Unsubscribe() { }
        public virtual global::System.Action OnLostInputDeviceConnection { get; set; }
        public MouseActionEventManager() { }
    }
    public partial class MsrEntireCarrierInfo
    {
        public static double SubBlockBw(int p0) => default;
        public static double SubBlockCenterFreq(int p0) => default;
        public static double SubBlockGap(int p0) => default;
        public static dynamic ChannelBWPerFormat { get; set; }
        public static double RFBW { get; set; }
        public static double RFBWCenterFrequency { get; set; }
        public MsrEntireCarrierInfo() { }
    }
    public partial class MsrFormatParameterSetSerializer
    {
        public static string DefaultFolderPath { get; set; }
        public MsrFormatParameterSetSerializer() { }
    }
    public partial class MsrKeyStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString Cdma2kParamSet { get; } = "Cdma2kParamSet";
        public static global::Keysight.XFramework.Common.ResourceString EvdoParamSet { get; } = "EvdoParamSet";
        public static global::Keysight.XFramework.Common.ResourceString GsmParamSet { get; } = "GsmParamSet";
        public static global::Keysight.XFramework.Common.ResourceString LteFddParamSet { get; } = "LteFddParamSet";
        public static global::Keysight.XFramework.Common.ResourceString LteTddParamSet { get; } = "LteTddParamSet";
        public static global::Keysight.XFramework.Common.ResourceString TdscdmaParamSet { get; } = "TdscdmaParamSet";
        public static global::Keysight.XFramework.Common.ResourceString WcdmaParamSet { get; } = "WcdmaParamSet";
    }
    /// <summary>Plain stand-in for the MSR licence checks: nothing is licensed.</summary>
    public partial class MsrLicenseUtil
    {
        public static bool IsGsmLicensed => false;
        public static bool IsLteFddLicensed => false;
        public static bool IsWcdmaLicensed => false;
        public MsrLicenseUtil() { }
    }
    public enum MsrRadioFormatAndPSet
    {
        Cdma2000_1 = 0,
        Cdma2000_2 = 1,
        Cdma2000_3 = 2,
        Cdma2k1 = 3,
        Cdma2k2 = 4,
        Cdma2k3 = 5,
        Evdo1 = 6,
        Evdo2 = 7,
        Evdo3 = 8,
        Gsm1 = 9,
        Gsm2 = 10,
        Gsm3 = 11,
        Ieee80211agSetPriorToUVVersion3 = 12,
        Lte1 = 13,
        Lte2 = 14,
        Lte3 = 15,
        LteFdd1 = 16,
        LteFdd2 = 17,
        LteFdd3 = 18,
        LteTdd1 = 19,
        LteTdd2 = 20,
        LteTdd3 = 21,
        None = 22,
        Tdscdma1 = 23,
        Tdscdma2 = 24,
        Tdscdma3 = 25,
        Wcdma1 = 26,
        Wcdma2 = 27,
        Wcdma3 = 28,
    }
    public partial class MsrUtils
    {
        public static dynamic GetParamSet(global::Keysight.XFramework.Presentation.MsrRadioFormatAndPSet radioFormatAndPSet) => default;
        public static dynamic GetRadioFormat(global::Keysight.XFramework.Presentation.MsrRadioFormatAndPSet radioFormatAndPSet) => default;
        public MsrUtils() { }
    }
    public enum MulticarrierFilterSelection
    {
        Arbitrary = 0,
        Remez = 1,
        WindowedSinc = 2,
    }
    public partial class NameStringDataAcq
    {
        public static global::Keysight.XFramework.Common.ResourceString AcqPoints { get; set; } = "AcqPoints";
        public NameStringDataAcq() { }
    }
    public partial class NameStringDisp
    {
        public static global::Keysight.XFramework.Common.ResourceString DownlinkResultForTrace { get; set; } = "DownlinkResultForTrace";
        public static global::Keysight.XFramework.Common.ResourceString SelectCCForTrace { get; set; } = "SelectCCForTrace";
        public static global::Keysight.XFramework.Common.ResourceString UplinkResultForTrace { get; set; } = "UplinkResultForTrace";
        public NameStringDisp() { }
    }
    public partial class NameStringNewMeas
    {
        public static global::Keysight.XFramework.Common.ResourceString AvgType { get; set; } = "AvgType";
        public NameStringNewMeas() { }
    }
    public partial class NameStringTimeFreq
    {
        public static global::Keysight.XFramework.Common.ResourceString CaptureTime { get; set; } = "CaptureTime";
        public static global::Keysight.XFramework.Common.ResourceString SampleInterval { get; set; } = "SampleInterval";
        public NameStringTimeFreq() { }
    }
    public partial class Navigable
    {
        public static bool Value { get; set; }
        public Navigable() { }
    }
    public partial class NavigationService
    {
        public virtual void AddRange(global::System.Collections.Generic.List<string> p0) { }
        public static dynamic GetViewModel(dynamic selection) => default;
        public static void OpenDialog(dynamic settingsDiagramViewModel) { }
        public static void Select(dynamic p0, dynamic p1) { }
        public static void Select(dynamic markerVm) { }
        public virtual void UpdateRange(dynamic p0) { }
        public virtual int Count { get; set; }
        public static dynamic CurrentDialog { get; set; }
        public static dynamic CurrentMainPanel { get; set; }
        public static dynamic SelectedResult { get; set; }
        public static dynamic SelectedResultSet { get; set; }
        public NavigationService() { }
    }
    public partial class NBIoTAbsoluteFramePattern
    {
        public NBIoTAbsoluteFramePattern() { }
    }
    public enum NBIoTAnalysisBound
    {
        FrameAB = 0,
        HalfframeAB = 1,
        SlotAB = 2,
        SubframeAB = 3,
        TwoFramesAB = 4,
    }
    public partial class NBIoTDLChannelType
    {
        public NBIoTDLChannelType() { }
    }
    public partial class NBIoTDuplexingMode
    {
        public NBIoTDuplexingMode() { }
    }
    public partial class NBIoTInbandPattern
    {
        public NBIoTInbandPattern() { }
    }
    public enum NBIoTNumTxAntenna
    {
        One = 0,
        OnePortTxAntenna = 1,
        Two = 2,
        TwoPortTxAntenna = 3,
    }
    public partial class NBIoTPrachFormat
    {
        public NBIoTPrachFormat() { }
    }
    public partial class NBIoTPuschFormat
    {
        public static global::Keysight.XFramework.Presentation.NBIoTPuschFormat Format1 { get; set; }
        public static global::Keysight.XFramework.Presentation.NBIoTPuschFormat Format2 { get; set; }
        public NBIoTPuschFormat() { }
    }
    public partial class NBIoTPuschModType
    {
        public NBIoTPuschModType() { }
    }
    public partial class NBIoTPuschRUCount
    {
        public NBIoTPuschRUCount() { }
    }
    public enum NBIoTSubCarrierSpacingMode
    {
        S15K = 0,
        S3K75 = 1,
    }
    public partial class NBIoTTimeDomainSymbol
    {
        public NBIoTTimeDomainSymbol() { }
    }
    public partial class NBIoTUlRepetition
    {
        public NBIoTUlRepetition() { }
    }
    public partial class NFDialogDisplay
    {
        public NFDialogDisplay(global::Keysight.XFramework.Presentation.INFDialogHelper dialogHelper, global::Keysight.XFramework.Presentation.INfDialogFactory dialogFactory, global::Keysight.XFramework.Presentation.INFMsgBoxAdapter msgBox, global::Keysight.XFramework.Presentation.INFProgressBarAdapter progressBar) { }
        public virtual void ConnectEvents() { }
        public virtual void DisconnectEvents() { }
        public NFDialogDisplay() { }
    }
    public partial class NFDialogResult
    {
        public static global::Keysight.XFramework.Presentation.NFDialogResult Abort { get; set; }
        public static dynamic Cancel { get; set; }
        public static dynamic Continue { get; set; }
        public static dynamic Ok { get; set; }
        public NFDialogResult() { }
    }
    public partial class NFUnicode
    {
        public static string PlusMinus { get; set; }
        public NFUnicode() { }
    }
    public partial class NoiseFigureExtLOPool
    {
        public virtual void DeleteCurrentDevice() { }
        public virtual void SelectDevice() { }
        public virtual int Count { get; set; }
        public virtual int CurrentDeviceIndex { get; set; }
        public static global::Keysight.XFramework.Presentation.NoiseFigureExtLOPool Instance { get; set; }
        public NoiseFigureExtLOPool() { }
    }
    public partial class NoiseFigureKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString Key_RFFixedFreq { get; set; } = "Key_RFFixedFreq";
        public NoiseFigureKeys() { }
    }
    public partial class NoiseFigureLimit
    {
        public virtual dynamic Trace { get; set; }
        public NoiseFigureLimit() { }
    }
    public enum NoLabelViewDataList
    {
        CopyExchStartNum = 0,
    }
    public partial class NonDataObjectScpiCommand
    {
        public virtual dynamic CommandArgs { get; set; }
        public virtual dynamic CommandDelegate { get; set; }
        public virtual global::Keysight.SA.Data.IParameter ElementType { get; set; }
        public virtual string Name { get; set; }
        public virtual dynamic QueryArgs { get; set; }
        public virtual dynamic QueryDelegate { get; set; }
        public virtual dynamic RefParamArray { get; set; }
        public NonDataObjectScpiCommand() { }
    }
    public enum NormalEstimated
    {
        Estimated = 0,
        Normal = 1,
    }
    public enum NormalizationReference
    {
        MagnitudeError = 0,
    }
    public enum NprachDemodConfigSegment
    {
        Include = 0,
    }
    public partial class NR5GBWType
    {
        public NR5GBWType() { }
    }
    public partial class ObwTraceUpdateUtil
    {
        public static string GetTraceAnnotationLabel(dynamic data) => default;
        public ObwTraceUpdateUtil() { }
    }
    public partial class OfdmVhtSigAInfo
    {
        public virtual string Beamformed { get; set; }
        public virtual string Bw { get; set; }
        public virtual string Coding { get; set; }
        public virtual string Crc { get; set; }
        public virtual string GroupId { get; set; }
        public virtual dynamic IsMu { get; set; }
        public virtual string Mcs { get; set; }
        public virtual string Nsts { get; set; }
        public virtual string Reserved { get; set; }
        public virtual string Reserved2 { get; set; }
        public virtual string Reserved3 { get; set; }
        public virtual string ShortGi { get; set; }
        public virtual string Stbc { get; set; }
        public virtual string Tail { get; set; }
        public virtual string Txop { get; set; }
        public OfdmVhtSigAInfo() { }
    }
    public partial class OfdmVhtSigBInfo
    {
        public virtual string Length { get; set; }
        public virtual string Mcs { get; set; }
        public virtual string Reserved { get; set; }
        public virtual string Tail { get; set; }
        public OfdmVhtSigBInfo() { }
    }
    public enum OffsetFreqDefineType
    {
        Center_To_Center = 0,
        Center_To_Edge = 1,
        CtrToCtr = 2,
        CtrToEdge = 3,
        Edge_To_Center = 4,
        Edge_To_Edge = 5,
        EdgeToCtr = 6,
        EdgeToEdge = 7,
        RFBWEdgeToCenter = 8,
        RFBWEdgeToEdge = 9,
    }
    public enum OffsetMethod
    {
        Ibw = 0,
        Rrc = 1,
    }
    public enum OffsetPowerRefType
    {
        Normal = 0,
        Cumulative = 1,
        OffsetPowerRefType_Cumulative = 1,
    }
    public partial class OffsetSide
    {
        public OffsetSide() { }
    }
    public enum OffsetSideSelection
    {
        Both = 0,
        Negative = 1,
        Positive = 2,
    }
    public partial class OneDimensionalImmediateScpiCommand
    {
        public virtual void CallbackDelegate(int p0) { }
        public virtual string Name { get; set; }
        public OneDimensionalImmediateScpiCommand() { }
    }
    public partial class OneDimensionalImmediateScpiCommandWithOneArg<T0>
    {
        public virtual void CallbackDelegate(int p0, int p1) { }
        public virtual string Name { get; set; }
        public OneDimensionalImmediateScpiCommandWithOneArg() { }
    }
    public partial class OnOff
    {
        public OnOff() { }
    }
    public partial class OperatingBand
    {
        public static global::Keysight.XFramework.Presentation.OperatingBand Band1 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band10 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band11 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band12 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band13 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band14 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band17 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band18 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band19 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band2 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band20 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band21 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band22 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band23 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band24 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band25 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band3 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band4 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band5 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band6 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band7 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band8 { get; set; }
        public static global::Keysight.XFramework.Presentation.OperatingBand Band9 { get; set; }
        public static dynamic NoBand { get; set; }
        public OperatingBand() { }
    }
    public partial class OrfsMeasurement
    {
        public enum ApplyLevelOffset
        {
            Absolute = 0,
            Both = 1,
            Relative = 2,
        }
        public OrfsMeasurement() { }
        public enum MarkerTrace
        {
            Difference = 0,
            MultiOffsetFreq = 1,
            MultiOffsetPwr = 2,
            Phase = 3,
            Power = 4,
            Spectrum = 5,
            SweptEvm = 6,
            SweptPwr = 7,
        }
    }
    public partial class OrfsUtil
    {
        public static bool IsMarkerTraceValid(dynamic dictionary, dynamic index) => default;
        public static bool IsModulationAndSwitching(global::Keysight.XFramework.Common.MeasType measType) => default;
        public static bool IsModulationMeasType(global::Keysight.XFramework.Common.MeasType measType) => default;
        public static bool IsSwitchingMeasType(global::Keysight.XFramework.Common.MeasType measType) => default;
        public OrfsUtil() { }
    }
    public partial class ParameterChangeExtension
    {
        public ParameterChangeExtension() { }
    }
    public partial class ParameterRepository
    {
        public ParameterRepository() { }
        public partial class Names
        {
            public static global::Keysight.XFramework.Common.ResourceString GateDelay { get; set; } = "GateDelay";
            public static global::Keysight.XFramework.Common.ResourceString GateHoldoffAuto { get; set; } = "GateHoldoffAuto";
            public static global::Keysight.XFramework.Common.ResourceString GateLength { get; set; } = "GateLength";
            public static global::Keysight.XFramework.Common.ResourceString GateSource { get; set; } = "GateSource";
            public static global::Keysight.XFramework.Common.ResourceString GateSourceVideoAvail { get; set; } = "GateSourceVideoAvail";
            public static global::Keysight.XFramework.Common.ResourceString GateState { get; set; } = "GateState";
            public static global::Keysight.XFramework.Common.ResourceString GateView { get; set; } = "GateView";
            public static global::Keysight.XFramework.Common.ResourceString GateViewStartTime { get; set; } = "GateViewStartTime";
            public static global::Keysight.XFramework.Common.ResourceString GateViewSweepTime { get; set; } = "GateViewSweepTime";
            public static global::Keysight.XFramework.Common.ResourceString LINE_TRIGGER_AVAILABLE { get; set; } = "LINE_TRIGGER_AVAILABLE";
            public static string LineTriggerSlope { get; set; } = "LineTriggerSlope";
            public static global::Keysight.XFramework.Common.ResourceString PLATFORM_DATABASE { get; set; } = "PlatformDatabase";
            public static global::Keysight.XFramework.Common.ResourceString PxiBackplaneTriggerAvailable { get; set; } = "PxiBackplaneTriggerAvailable";
            public static string VideoTriggerDelay { get; set; } = "VideoTriggerDelay";
            public static string VideoTriggerDelayState { get; set; } = "VideoTriggerDelayState";
            public static string VideoTriggerLevel { get; set; } = "VideoTriggerLevel";
            public static string VideoTriggerSlope { get; set; } = "VideoTriggerSlope";
            public Names() { }
        }
    }
    public partial class ParamKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString NbIotDlUserCountParamKey { get; set; } = "NbIotDlUserCountParamKey";
        public static global::Keysight.XFramework.Common.ResourceString NbIotUlUserCountParamKey { get; set; } = "NbIotUlUserCountParamKey";
        public ParamKeys() { }
    }
    public partial class ParamNames
    {
        public static global::Keysight.XFramework.Common.ResourceString EmcStandard { get; set; } = "EmcStandard";
        public ParamNames() { }
    }
    public enum ParamType
    {
        ExternalAttenuation = 0,
        MechanicalAtten = 1,
        MmrRfInputAutoRange = 2,
    }
    public partial class ParamValue : global::Keysight.XFramework.Presentation.ViewValueBase, global::Keysight.XFramework.Common.IViewValue
    {
        public ParamValue() { }
    }
    public enum PeakCriteriaType
    {
        Absolute = 0,
        Peak = 1,
        Pit = 2,
        Relative = 3,
    }
    public enum PeakSearchType
    {
        HighPeak = 0,
        LowPeak = 1,
        NoiseLimit = 2,
    }
    public partial class PeakTableStateHelpers
    {
        public static dynamic ConvertDeltaValue(dynamic data, dynamic i) => default;
        public static dynamic GetDeltaUnitString(dynamic data) => default;
        public static string GetFinalXString(dynamic data, int index, double unused, dynamic format, bool timeEnabled) => default;
        public static string GetFormattedDeltaString(dynamic data, int index, string p2) => default;
        public static string GetFormattedYString(dynamic data, int index, string unit) => default;
        public static dynamic GetXFormatString(dynamic data, double unused, dynamic spanZoom) => default;
        public static dynamic GetXHeader(string suffix, dynamic timeEnabled) => default;
        public static void GetXSuffix(dynamic data, out double unused, out string suffix, bool timeEnabled) { unused = default; suffix = default; }
        public PeakTableStateHelpers() { }
    }
    public partial class PerMHzUtilities
    {
        public static global::System.Collections.Generic.List<dynamic> GetNonAntennaCompatibleUnitList() => default;
        public static global::System.Collections.Generic.List<dynamic> GetNonAntennaPerMHzList() => default;
        public PerMHzUtilities() { }
    }
    public partial class PferMarkerDataHandler
    {
        public virtual double GetMarkerComplexImag(int index) => default;
        public virtual double GetMarkerComplexReal(int index) => default;
        public PferMarkerDataHandler() { }
    }
    public partial class PferMeas
    {
        public override dynamic MarkerDataHandler { get; set; } = new global::Keysight.XFramework.Presentation.PferMarkerDataHandler();
        public PferMeas(string name) : base(name) { }
    }
    public partial class PhaseNoiseCommonStateFactory
    {
        public static dynamic TrackingAccuracy { get; set; }
        public PhaseNoiseCommonStateFactory() { }
    }
    public enum PhNoiseOptSetting
    {
        BalancedPerformance = 0,
        BestClose = 1,
        BestSpur = 2,
        BestWide = 3,
        FreqStepScaleUp = 4,
    }
    public enum PkSortType
    {
        PkSortByAscAmptd = 0,
        PkSortByAscDeltaToLimit = 1,
        PkSortByAscFreq = 2,
    }
    public partial class Placement
    {
        public static dynamic Bottom { get; set; }
        public static dynamic BottomLeft { get; set; }
        public static global::Keysight.XFramework.Presentation.Placement Center { get; set; }
        public static global::Keysight.XFramework.Presentation.Placement CenterMain { get; set; }
        public static dynamic CenterScreen { get; set; }
        public static dynamic CursorAbsolute { get; set; }
        public static dynamic CursorPosition { get; set; }
        public static dynamic Default { get; set; }
        public static dynamic Modal { get; set; }
        public static dynamic Screen { get; set; }
        public static dynamic Top { get; set; }
        public static dynamic TopLeft { get; set; }
        public Placement() { }
    }
    public static partial class PlatformDatabaseConstants
    {
        public const string KeyExternal3Trigger = "External3 Trigger Available";
    }
    public partial class PluginAccessor
    {
        public static string PlatformDatabase { get; } = "PlatformDatabase";
    }
    public enum PolynomialCoefFitTimeUnit
    {
        ReceptionTime = 0,
    }
    public enum PowerMeterChannel
    {
        B = 0,
    }
    public partial class PowerRef
    {
        public static global::Keysight.XFramework.Presentation.PowerRef TotalPower { get; set; }
        public PowerRef() { }
    }
    public partial class PowerRefTypeStateFactory
    {
        public PowerRefTypeStateFactory() { }
        public enum PowerRefType
        {
            Absolute = 0,
            AggregatedChannBandwidth = 1,
            Carrier = 2,
            CarrierIndex = 3,
            LandRCarriers = 4,
            Left = 5,
            MainCarrier = 6,
            Max = 7,
            MaxCarrier = 8,
            MaxCarrierInSubBlock = 9,
            MaxMain = 10,
            MaxMainIsLeft = 11,
            MaxSbIsLeft = 12,
            Relative = 13,
            SBLeft = 14,
            SpecificCarrier = 15,
            SubBlockAvr = 16,
            UserSpecified = 17,
        }
    }
    public partial class PowerStepMeasUtils
    {
        public static bool IsHalfslotMode(dynamic value) => default;
        public PowerStepMeasUtils() { }
    }
    public partial class PowRefCarrierType
    {
        public static dynamic MaxPower { get; set; }
        public static dynamic Ref { get; set; }
        public static global::Keysight.XFramework.Presentation.PowRefCarrierType RefCarrier { get; set; }
        public PowRefCarrierType() { }
    }
    /// <summary>
    /// The LTE PRACH preamble format, or the SRS or no PRACH (typed further in place: an engine enum, which the PvT
    /// metrics cast an enumerated parameter's value to; no PRACH is its first member).
    /// </summary>
    public enum PRACHPreambleFormat
    {
        Normal = 0,
        Format0 = 1,
        Format1 = 2,
        Format2 = 3,
        Format3 = 4,
        Format4 = 5,
        NbIot = 6,
        DSRS = 7,
    }
    public enum PreAdjustAttenMethod
    {
        Combined = 0,
        Electrical = 1,
        None = 2,
    }
    public enum PreampBand
    {
        Full = 0,
        Low = 1,
        PreampLowBand = 2,
    }
    public partial class PreampMode
    {
        public PreampMode() { }
    }
    public partial class PresentationBase
    {
        public PresentationBase() { }
    }
    public partial class PresentationException
    {
        public PresentationException() { }
    }
    public partial class ProductNames
    {
        public static bool ProductFamilyHasAttribute(dynamic instrumentProductFamily, dynamic internalGenerator) => default;
        public ProductNames() { }
    }
    public partial class Property
    {
        public static string PropertyNameOf<T>(global::System.Linq.Expressions.Expression<global::System.Func<T>> p0) => ((global::System.Linq.Expressions.MemberExpression)p0.Body).Member.Name;
        public Property() { }
    }
    public partial class ProxyResultViewModel : global::Keysight.XFramework.Presentation.ResultViewModelEx
    {
        public virtual void UpdateViewModel() { }
        public virtual global::System.Func<dynamic> SelectFunc { get; set; }
        public virtual dynamic ViewModelValue { get; set; }
    }
    public enum PucchDemodConfig1ASegment
    {
        AutoSync = 0,
        SlotIndex = 1,
    }
    public enum PucchDemodConfigSegment
    {
        Rnti = 0,
        SlotCount = 1,
        UseChParams = 2,
    }
    public partial class PulseHighlightInfoGenerator
    {
        public PulseHighlightInfoGenerator(object data) { }
        public PulseHighlightInfoGenerator() { }
    }
    public partial class PulseKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString AmplitudeTraceUnit { get; set; } = "AmplitudeTraceUnit";
        public static global::Keysight.XFramework.Common.ResourceString DisplayTimeOffset { get; set; } = "DisplayTimeOffset";
        public static global::Keysight.XFramework.Common.ResourceString HistogramDelta { get; set; } = "HistogramDelta";
        public static global::Keysight.XFramework.Common.ResourceString HistogramNumberOfPoints { get; set; } = "HistogramNumberOfPoints";
        public static global::Keysight.XFramework.Common.ResourceString HistogramStart { get; set; } = "HistogramStart";
        public static global::Keysight.XFramework.Common.ResourceString MarkerTraceEnum { get; set; } = "MarkerTraceEnum";
        public static string XScatterMetric { get; set; } = "XScatterMetric";
        public static string YScatterMetric { get; set; } = "YScatterMetric";
        public PulseKeys() { }
    }
    public partial class PulseTimeStartReportMode
    {
        public PulseTimeStartReportMode() { }
    }
    public enum PulseToPulseAnalysisReference
    {
        Middle = 0,
        OnStart = 1,
    }
    public enum PuschDemodConfigSegment
    {
        GroupHoppingSeq = 0,
        GroupHoppingSubCarrierStart = 1,
        Rnti = 2,
        SlotCount = 3,
        SubcarrierIndex = 4,
    }
    public partial class QuadResultViewModel : global::Keysight.XFramework.Presentation.ResultSetViewModelEx
    {
        public QuadResultViewModel(object viewData, object parent, object viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void Initialize() { }
        public virtual void SetSize(double p0, double p1, double p2, double p3, double p4, double p5) { }
        public QuadResultViewModel() { }
    }
    public enum RadioBandLinkEnum
    {
        Downlink = 0,
        Uplink = 1,
    }
    public partial class RangeObservableCollection<T0>
    {
        public RangeObservableCollection() { }
    }
    public enum RangeOptions
    {
        Discrete = 0,
        Fixed = 1,
        Integer = 2,
        IntegerValued = 3,
        IsInteger = 4,
        RoundingLimitUpper = 5,
    }
    public partial class RangeParameterStateFactory
    {
        public static int numberOfRanges { get; set; }
        public RangeParameterStateFactory() { }
    }
    public enum RasterColorCoding
    {
        Amplitude = 0,
        EvmRms = 1,
        FreqMean = 2,
        Frequency = 3,
        None = 4,
        Pulse_Width = 5,
        TopLevel = 6,
    }
    public enum RbwShape
    {
        AnalogFft = 0,
        Auto = 1,
        Flattop42 = 2,
        Gaussian = 3,
        Normal = 4,
    }
    public enum ReferenceOscillator
    {
        Ext = 0,
        Int = 1,
        Invalid = 2,
        PulseCal = 3,
        RF = 4,
    }
    public partial class ReferenceOscillatorCoupling
    {
        public ReferenceOscillatorCoupling() { }
    }
    public enum ReferenceOscillatorUI
    {
        Atomic = 0,
        External = 1,
        ExternalNoPulse = 2,
        ExternalPulsed10MHz = 3,
        InternalNoPulse = 4,
        InternalOut = 5,
        InternalPulsed10MHz = 6,
        Pulse1000MHz = 7,
        Pulse10MHz = 8,
        SenseExternal = 9,
        SenseInternal = 10,
        SensePulse = 11,
    }
    public partial class RegHelper
    {
        public static bool TryGetKeyValue(dynamic scopeKeysight, string p1, out int delay) { delay = default; return default; }
        public RegHelper() { }
    }
    public partial class RegistryKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString ScopeKeysight { get; set; } = "ScopeKeysight";
        public RegistryKeys() { }
    }
    public enum RemeasureType
    {
        RemeasureAll = 0,
        RemeasureMarked = 1,
    }
    public enum ReportMode
    {
        AbsoluteLimitAndMarginCF = 0,
        PassFailCount = 1,
        PassFailCountTotal = 2,
    }
    public partial class Request
    {
        public static string DataType { get; } = "DataType";
        public static string ExportENRDataTypeKey { get; } = "ExportENRDataTypeKey";
        public static string ExportLossDataTypeKey { get; } = "ExportLossDataTypeKey";
        public static string SaveRecallActionKey { get; } = "SaveRecallActionKey";
    }
    public partial class Resource
    {
        public static readonly global::System.Windows.DependencyProperty ValueNameProperty = global::System.Windows.DependencyProperty.RegisterAttached("ValueName", typeof(object), typeof(Resource));
        public static object GetValueName(global::System.Windows.DependencyObject element) => (object)element.GetValue(ValueNameProperty);
        public static void SetValueName(global::System.Windows.DependencyObject element, object value) => element.SetValue(ValueNameProperty, value);
        public Resource() { }
    }
    public partial class ResultHeaderedContentControl
    {
        public virtual bool IsSelected { get; set; }
        public ResultHeaderedContentControl() { }
    }
    public partial class ResultLengthSelection
    {
        public ResultLengthSelection() { }
    }
    public partial class ResultPanel
    {
        public virtual dynamic DirtyMarkerPosition { get; set; }
        public ResultPanel() { }
    }
    public partial class ResultPanelTitleMenuViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public ResultPanelTitleMenuViewModel(global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator locator, global::Keysight.XFramework.Common.ServiceContext serviceContext) { }
        public virtual void Initialize() { }
        public ResultPanelTitleMenuViewModel() { }
    }
    public partial class ResultRecord
    {
        public virtual dynamic Amplitude { get; set; }
        public virtual dynamic Frequency { get; set; }
        public virtual dynamic LimitValue { get; set; }
        public virtual dynamic RangeNumber { get; set; }
        public virtual bool TestResult { get; set; }
        public ResultRecord() { }
    }
    public partial class ResultSets
    {
        public ResultSets() { }
    }
    public partial class ResultSetViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public virtual event global::System.EventHandler<global::Keysight.XFramework.Presentation.LayoutEventArgs> LayoutChanged;
        public virtual void ChangeResult(dynamic blankResVm, dynamic blankRes) { }
        public virtual global::Keysight.XFramework.Presentation.TreeLayoutDescriptorNode GetLayoutRootNode() => default;
        public virtual int GetOrdinalFromContent(global::Keysight.XFramework.Presentation.ResultViewModel rvm) => default;
        public virtual dynamic GetResultViewModel(global::Keysight.XFramework.Presentation.TreeLayoutDescriptorNode tdn) => default;
        public virtual void ResetLayout(bool p0) { }
        public virtual void SetLayoutFromText(string p0) { }
        public virtual void SetResultByIndex(dynamic p0, string empty) { }
        public virtual dynamic AnnotationEnabled { get; set; }
        public virtual global::System.Collections.Generic.List<global::Keysight.XFramework.Presentation.ResultViewModelEx> Results { get; set; } = new global::System.Collections.Generic.List<global::Keysight.XFramework.Presentation.ResultViewModelEx>();
        private string _resultSetName;
        /// <summary>The layout's name, which is also its name label's fixed value (typed further in place).</summary>
        public virtual string ResultSetName { get => _resultSetName; set { _resultSetName = value; Name.Value = value; } }
        public ResultSetViewModel() { }
        public ResultSetViewModel(object viewData, object parent, object viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
    }
    public partial class ResultSetViewModelEx : global::Keysight.XFramework.Presentation.ResultSetViewModel
    {
        public ResultSetViewModelEx(object viewData, object parent, object locator, object serviceContext) : base(viewData, parent, locator, serviceContext) { }
        public virtual event global::System.EventHandler<global::Keysight.XFramework.Presentation.LayoutEventArgs> LayoutChanged;
        public virtual void ChangeResult(dynamic p0, dynamic p1) { }
        public virtual int GetOrdinalFromContent(global::Keysight.XFramework.Presentation.ResultViewModel rvm) => default;
        public virtual void Initialize() { }
        public virtual void SetLayoutFromText(string p0) { }
        public virtual void SetResultByIndex(dynamic iqTrace, string p1) { }
        public virtual global::Keysight.XFramework.Presentation.IViewInfo ViewInfo { get; set; }
        public ResultSetViewModelEx() { }
    }
    public partial class ResultsGenerator
    {
        public static void ConvertMagSqrToDbmTrace(float[] p0, dynamic refArrayInnerOffset, float[] p2, dynamic refArrayInnerOffset3, dynamic length, dynamic refVoltsSq, dynamic extGaindB) { }
        public ResultsGenerator() { }
    }
    public enum ResultsTableType
    {
        Bts = 0,
        Ms = 1,
    }
    public partial class ResultTable : global::System.Windows.Controls.Control
    {
        public ResultTable() { }
    }
    public partial class ResultTableView : global::System.Windows.Controls.StackPanel
    {
        public ResultTableView() { }
    }
    public partial class ResultTitle
    {
        public static string Value { get; set; }
        public ResultTitle() { }
    }
    public enum ResultType
    {
        Burst = 0,
        Fall = 1,
        Rise = 2,
    }
    public partial class ResultValue
    {
        public virtual global::System.Func<dynamic> GetFunction { get; set; }
        public virtual global::System.Func<string> LabelFunc { get; set; }
        public ResultValue() { }
    }
    public partial class ResultValueEx : global::Keysight.XFramework.Presentation.ViewValueBase, global::Keysight.XFramework.Common.IViewValue
    {
        public virtual global::System.Action OnChange { get; set; }
        public ResultValueEx() { }
    }
    public partial class ResultViewModel : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public virtual global::Keysight.XFramework.Presentation.LocalBoolValue Navigable { get; set; } = new global::Keysight.XFramework.Presentation.LocalBoolValue("Navigable") { Default = true };
        public virtual int ResultNumber { get; set; }
        public virtual global::Keysight.XFramework.Presentation.DelegateResultSelectionComboBoxConfig ResultSelectionComboBoxConfig { get; set; }
        public ResultViewModel() { }
    }
    public partial class ResultViewModelEx
    {
        public virtual void Activate(global::Keysight.XFramework.Presentation.ViewModelActivationInfo info) { }
        protected virtual void AddDirtyMarkerValue() { }
        public virtual void DecrementPosition(double sizeOfDecrement) { }
        public virtual void Deserialize(global::System.Xml.Linq.XElement element) { }
        protected virtual void Dispose(bool isDisposing) { }
        protected virtual string GetCarrierPower(int carrierIndex) => default;
        protected virtual string GetCarrierPsd(int carrierIndex) => default;
        protected virtual string GetChannelPowerWithIntegBw() => default;
        public virtual double GetDisplayTraceYPosition() => default;
        protected virtual string GetTotalPsd() => default;
        protected virtual global::Keysight.XFramework.Presentation.CoordinateType GetXCoordinateType() => default;
        public virtual void IncrementPosition(double sizeOfIncrement) { }
        protected virtual void Initialize(dynamic info) { }
        protected virtual void OnSelectedResultChanged(global::Keysight.XFramework.Presentation.SelectionChangeInfo e) { }
        protected virtual void Selected() { }
        protected virtual void SelectionChange(global::Keysight.XFramework.Presentation.SelectionChangeInfo info) { }
        public virtual void Serialize(global::System.Xml.Linq.XElement element) { }
        public virtual void SetMapContext(double xValue, double yPosition) { }
        public virtual void SetMapHorizontalPosition(double deltaPosition) { }
        public virtual void SetMapVerticalPosition(double deltaPosition) { }
        protected virtual void SetMarkerPosition(int markerIndex) { }
        protected virtual void TraceUpdate(int i, bool traceInView, int numToCopy, global::Keysight.XFramework.Presentation.MemoryManager.SpannedArray<double> ySource, double[] xSource, int tracePoints) { }
        protected virtual void Unselected() { }
        protected virtual void UpdateXRangeOverride(double xStart, double xStop) { }
        protected virtual global::System.Type ViewType { get; set; }
        public virtual global::Keysight.XFramework.Presentation.ILabel WindowTitle { get; set; } = new global::Keysight.XFramework.Presentation.LocalLabel("WindowTitle");
        public ResultViewModelEx(global::Agilent.SA.Vsa.IViewDataEx viewData, object parent, global::Keysight.XFramework.Common.Locator viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { AddValue(new global::Keysight.XFramework.Presentation.LocalActionValue("ShowResultMenu")); }
        public virtual dynamic Frequency() => default;
        public virtual dynamic GetOutputPower(int i) => default;
        public static global::System.Collections.IDictionary GetScpiCommandTable(dynamic measurement) => new global::System.Collections.Specialized.OrderedDictionary();
        public virtual dynamic GetWindowTitle(dynamic graphTitle) => default;
        public virtual dynamic GetWindowTitle(global::System.Func<string> p0) => default;
        public virtual void Initialize() { }
        public virtual dynamic OBWPower() => default;
        public virtual dynamic OccupiedBandwidth() => default;
        public virtual dynamic OffsetFreq() => default;
        public virtual dynamic OffsetFrequency() => default;
        public virtual dynamic Power() => default;
        public virtual void RefreshResultTitle() { }
        public virtual dynamic TotalPower() => default;
        public virtual dynamic xdBBandwidth() => default;
        public virtual dynamic AbsPower { get; set; }
        public virtual dynamic BoundaryMetrics { get; set; }
        public virtual string BurstPower { get; set; }
        public virtual dynamic Coding { get; set; }
        public virtual dynamic Dcm { get; set; }
        public virtual dynamic FailIndicator { get; set; }
        public virtual string HeSigBUserField { get; set; }
        public virtual bool IsMenuDropDownVisible { get; set; }
        public virtual dynamic LowerBoundary { get; set; }
        public virtual dynamic M { get; set; }
        public virtual dynamic Margin { get; set; }
        public virtual string MaxPowerOfMcs71 { get; set; }
        public virtual dynamic Mcs { get; set; }
        public virtual dynamic Nsts { get; set; }
        public virtual dynamic RelPower { get; set; }
        public virtual string ResultName { get; set; }
        public virtual int ResultNumber { get; set; }
        public virtual dynamic ResultSelectionComboBoxConfig { get; set; }
        public virtual dynamic ShowResultMenu { get => Values["ShowResultMenu"]; }
        public virtual dynamic StartFrequencyAnnotationName { get; set; }
        public virtual dynamic StationId { get; set; }
        public virtual dynamic StopFrequencyAnnotationName { get; set; }
        public virtual dynamic SubCarrierRange { get; set; }
        public virtual dynamic TxBeamforming { get; set; }
        public virtual dynamic UnusedToneError { get; set; }
        public virtual string UnusedToneErrorMetrics { get; set; }
        public virtual dynamic UpperBoundary { get; set; }
        public virtual string UsedToneErrorRms { get; set; }
        public virtual dynamic User { get; set; }
        public ResultViewModelEx() { }
    }
    public enum RFCalibrator
    {
        Amptcl100 = 0,
        Narrow = 1,
        Sa = 2,
    }
    public partial class RFInput
    {
        public RFInput() { }
    }
    public enum RfInputPort
    {
        A1 = 0,
        A2 = 1,
        A3 = 2,
        B1 = 3,
        B2 = 4,
        B3 = 5,
        IFInput1 = 6,
        IFInput2 = 7,
        IFIO1 = 8,
        IFIO2 = 9,
        RF1 = 10,
        RF2 = 11,
        RFA1 = 12,
        RFA2 = 13,
        RFA3 = 14,
        RFB1 = 15,
        RFB2 = 16,
        RFB3 = 17,
        RFInput1 = 18,
        RFInput2 = 19,
        RFIO1 = 20,
        RFIO2 = 21,
        RFIOFD = 22,
        RFIOFull = 23,
        RFIOHalf = 24,
        RFIOHD = 25,
        RFIOScopeWave = 26,
    }
    public enum RfOutputPort
    {
        GpsOutput = 0,
        Head1RfPortA1 = 1,
        Head1RfPortA2 = 2,
        Head1RfPortA3 = 3,
        Head2RfPortB1 = 4,
        Head2RfPortB2 = 5,
        Head2RfPortB3 = 6,
        IFio1 = 7,
        IFio2 = 8,
        None = 9,
        Rfio1 = 10,
        Rfio2 = 11,
        Rfio3 = 12,
        Rfio4 = 13,
        RfioFinalDysim = 14,
        RfioHighDynamic = 15,
        RfOutput = 16,
    }
    public enum RFSignalInput
    {
        RF = 0,
        ExternalRF = 1,
    }
    public partial class RhoCommon
    {
        public static string CreateCdeCodeInfo(int index, bool flag, global::Keysight.SA.Data.IEnumParameter radioDevice, global::Keysight.SA.Data.SAListParameter<double> slotPeakCdeCodeLevel, global::Keysight.SA.Data.SAListParameter<double> slotPeakCdeCodeIndex, global::Keysight.SA.Data.SAListParameter<double> slotPeakCdeIqPart) => default;
        public static bool IsPrachPreambleEVM(dynamic data) => default;
        public RhoCommon() { }
    }
    public partial class RootPanels
    {
        public static void RefreshMetadata() { }
        public RootPanels() { }
    }
    public partial class RowData
    {
        public RowData() { }
    }
    public partial class RtsaCommon
    {
        public static bool IsPvtRelatedResultOn(dynamic dataDictionary) => default;
        public static bool IsPvtWindow(dynamic data) => default;
        public static bool IsSpectrumRelatedResultOn(dynamic dataDictionary) => default;
        public RtsaCommon() { }
    }
    public enum RtsaViewMenu
    {
        Density = 0,
        Density_Spectrogram = 1,
        MarkerTable = 2,
        Multigram = 3,
        Normal = 4,
        PeakTable = 5,
        PvT = 6,
        PvT_Grams = 7,
        PvT_Spectrogram = 8,
        PvT_Spectrum = 9,
        RBWFilter = 10,
        Spectrogram = 11,
    }
    public partial class SAMParameterNameString
    {
        public static global::Keysight.XFramework.Common.ResourceString SelectedRowNum { get; set; } = "SelectedRowNum";
        public static global::Keysight.XFramework.Common.ResourceString ShowAllSummaryItems { get; set; } = "ShowAllSummaryItems";
        public SAMParameterNameString() { }
    }
    public partial class SANameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString PhaseNoiseOpt { get; set; } = "PhaseNoiseOpt";
        public static global::Keysight.XFramework.Common.ResourceString PhaseNoiseOptAuto { get; set; } = "PhaseNoiseOptAuto";
        public SANameStrings() { }
    }
    public partial class SANumericUIAdapter
    {
        public SANumericUIAdapter() { }
    }
    public partial class SaveDataFileFormat
    {
        public const int DefaultAll = 0;
    }
    public enum SaveRecallDemodInfoDataType
    {
        AbbreviatedEvm = 0,
        CustomData = 1,
        DemodAll = 2,
        Summary = 3,
        SymbolTable = 4,
        VoltageAll = 5,
        VsaDemodVectorData = 6,
    }
    public partial class SaveRecallType
    {
        public const int None = 0;
        public const int Value = 1;
    }
    public enum ScaleTypeEnum
    {
        Linear = 0,
        Log = 1,
        Logarithmic = 2,
    }
    public enum ScanPauseResume
    {
        AtRangeBreak = 0,
        Immediate = 1,
    }
    public enum ScanType
    {
        DiscreteOriginal = 0,
        SmoothOriginal = 1,
        TimeDomain = 2,
    }
    public partial class SchMarkerPanelFactory
    {
        public SchMarkerPanelFactory(object p0) { }
        public virtual dynamic CreateMarkerFunctionFactory() => default;
        public virtual dynamic CreateMarkerHardkeyViewModel(dynamic subPanels1, dynamic markerDeltaTime, dynamic markerTime) => default;
        public virtual dynamic CreateMarkerPeakSearch() => default;
        public virtual dynamic CreateMarkerProperties(global::System.Collections.Generic.List<object> traceList, dynamic markerTime, dynamic p2) => default;
        public virtual dynamic CreateMarkerSettings(dynamic p0, dynamic p1, bool p2, dynamic markerTime, dynamic p4) => default;
        public virtual dynamic CreateMarkerToPanelFactory() => default;
        public virtual dynamic CreatePeakSearchHardkey(dynamic hk) => default;
        public SchMarkerPanelFactory() { }
    }
    public partial class Screen
    {
        public static dynamic PrimaryScreen { get; set; }
        public Screen() { }
    }
    public partial class ScreenCaptureManager
    {
        public virtual void CaptureScreen() { }
        public virtual dynamic CapturedBitmap { get; set; }
        public virtual global::Keysight.XFramework.Presentation.SkinColor CaptureSkin { get; set; }
        public ScreenCaptureManager() { }
    }
    public enum SearchCriteria
    {
        NFP_TRACE_EXTREMA_WT_LIMITS = 0,
    }
    public enum SelectedCollectionItem
    {
        LabelFunc = 0,
    }
    public enum SelectedFilterType
    {
        DispUserFilter = 0,
        MeasurementFilter = 1,
    }
    public partial class SelectionChangeInfo
    {
        public virtual dynamic PreviousSelection { get; set; }
        public virtual dynamic Selection { get; set; }
        public virtual global::Keysight.XFramework.Presentation.IViewModel ViewModel { get; set; }
        public SelectionChangeInfo() { }
    }
    public partial class SemMeasurement
    {
        public virtual int NUM_OF_OFFSETS { get; set; }
        public virtual dynamic NumOfOffset { get; set; }
        public virtual dynamic ResultTraceHolder { get; set; }
        public SemMeasurement(string name) : base(name) { ResultTraceHolder = this; }
    }
    public partial class SemSupportSA
    {
        public SemSupportSA() { }
    }
    public partial class SemSweepType
    {
        public SemSweepType() { }
    }
    public enum SemSweepTypeRule
    {
        GainCompression = 0,
        Sweeping = 1,
    }
    public partial class SemUIUtils
    {
        public static void AddUnit(double frequency, ref double value, ref string suffix, bool p3) { }
        public static string GetUnitString(dynamic value) => default;
        public static string GetUnitTerminatedResult(dynamic p0, global::Keysight.SA.Data.IAmplitudeParameter p1, global::Keysight.SA.Data.IAmplitudeUnitParameter p2) => default;
        public static bool IsInactiveOrNaN(double level) => default;
        public SemUIUtils() { }
    }
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public partial class ServedTypeAttribute : global::System.Attribute
    {
        public ServedTypeAttribute(string p0) { }
        public ServedTypeAttribute() { }
    }
    public partial class SettingsPanelPresentationBase
    {
        public virtual void InitializeComponent() { }
        public SettingsPanelPresentationBase() { }
    }
    public partial class SettingsPanelViewModelEx
    {
        public virtual void Activate(global::Keysight.XFramework.Presentation.ViewModelActivationInfo info) { }
        protected virtual void Attach(bool attach) { }
        protected virtual void Dispose(bool isDisposing) { }
        protected virtual void OnSelectedResultChanged(global::Keysight.XFramework.Presentation.SelectionChangeInfo e) { }
        protected virtual void OnSelectedResultSetChanged(global::Keysight.XFramework.Presentation.SelectionChangeInfo e) { }
        public SettingsPanelViewModelEx(object viewData, object parent, object viewLocator, object serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void AddAction(string p0, global::System.Func<dynamic> p1, global::System.Action p2) { }
        public virtual void AddAllValuesExcept(global::Agilent.SA.Vsa.IViewDataEx viewData, string[] p1) { ValueUtils.AddAll(this, viewData, p1); }
        public virtual void AddAutoManualValue(string p0) { }
        public virtual void AddValuesByName(dynamic viewData) { ValueUtils.AddAll(this, viewData, null); }
        public virtual void IncludeValuesByName(global::Agilent.SA.Vsa.IViewDataEx viewData, dynamic gateState, dynamic gateView, dynamic gateDelay, dynamic gateLength, dynamic gateMethod, dynamic gateControl, dynamic gateHoldoff, dynamic gateHoldoffAuto, dynamic gateDelayCompensation, dynamic gateViewSweepTime, dynamic gateViewStartTime) { ValueUtils.Include(this, viewData, gateState, gateView, gateDelay, gateLength, gateMethod, gateControl, gateHoldoff, gateHoldoffAuto, gateDelayCompensation, gateViewSweepTime, gateViewStartTime); }
        public virtual void Initialize() { }
        public virtual global::Keysight.XFramework.Presentation.LocalBoolValue Navigable { get; set; } = new global::Keysight.XFramework.Presentation.LocalBoolValue("Navigable") { Default = true };
        public virtual dynamic Properties { get; set; } = new global::Agilent.SA.Instrument.Shared.Properties();
        public SettingsPanelViewModelEx() { }
    }
    public partial class SettingsPopupPanel
    {
        public virtual global::Keysight.XFramework.Presentation.ViewModelBase DataContext { get; set; }
        public SettingsPopupPanel() { }
    }
    public partial class ShortName
    {
        public static global::System.Func<dynamic> GetFunction { get; set; }
        public static string Value { get; set; }
        public ShortName() { }
    }
    public partial class ShowSelectionBorder
    {
        public static bool Value { get; set; }
        public ShowSelectionBorder() { }
    }
    public partial class SideBandTypes
    {
        public static global::Keysight.XFramework.Presentation.SideBandTypes Lower { get; set; }
        public SideBandTypes() { }
    }
    public partial class SidelobeKeepOutMode
    {
        public SidelobeKeepOutMode() { }
    }
    public partial class SigIDMode
    {
        public SigIDMode() { }
    }
    public enum SignalDirection
    {
        Bts = 0,
        Ms = 1,
    }
    public enum SignalInput
    {
        Audio = 0,
        Auxiliary = 1,
        BasebandInputIQ = 2,
        BBIA = 3,
        Bbiq = 4,
        BbIq = 5,
        BbIQ = 6,
        BBIq = 7,
        BBIQ = 8,
        DIFF_RF = 9,
        DifferentialRFHiZ = 10,
        ElectricalMixer = 11,
        Emix = 12,
        ExternalIF = 13,
        ExternalMixer = 14,
        ExternalMixing = 15,
        ExtMixer = 16,
        I = 17,
        IFBaseband = 18,
        Input1 = 19,
        None = 20,
        PreAmp = 21,
        Ref = 22,
        Rf = 23,
        RF = 24,
        RFB = 25,
        RFIn = 26,
        RFInput = 27,
        SINGLE_RF = 28,
        SingleEndedRFHiZ = 29,
        USAMPLe = 30,
    }
    public partial class SignalListEMCStd
    {
        public SignalListEMCStd() { }
    }
    public partial class SignalPathError
    {
        public static dynamic None { get; set; }
        public static global::Keysight.XFramework.Presentation.SignalPathError UsbPreampNotRequired { get; set; }
        public static global::Keysight.XFramework.Presentation.SignalPathError UsbPreampRequired { get; set; }
        public SignalPathError() { }
    }
    public partial class SingleVertDualHorzResultViewModel : global::Keysight.XFramework.Presentation.ResultSetViewModelEx
    {
        public SingleVertDualHorzResultViewModel(object viewData, object parent, object viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void Initialize() { }
        public virtual void SetName(string p0) { }
        public virtual void SetSize(double p0, double p1, double p2, double p3) { }
        public SingleVertDualHorzResultViewModel() { }
    }
    public partial class SkinColor
    {
        public static global::Keysight.XFramework.Presentation.SkinColor BlackTheme { get; set; }
        public static global::Keysight.XFramework.Presentation.SkinColor WhiteTheme { get; set; }
        public SkinColor() { }
    }
    public partial class SkinManager
    {
        public virtual event global::System.EventHandler SkinsChanged;
        public SkinManager() { }
    }
    public enum SlotFormatEnum
    {
        Auto = 0,
        slot1 = 1,
        slot2 = 2,
        slot3 = 3,
        slot4 = 4,
        slot5 = 5,
        slot6 = 6,
    }
    public partial class SlotTimeStatus
    {
        public virtual dynamic TimeRemain { get; set; }
        public SlotTimeStatus() { }
    }
    public partial class SoftpanelNames
    {
        public static global::Keysight.XFramework.Common.ResourceString MeasBarBlockF { get; set; } = "MeasBarBlockF";
        public SoftpanelNames() { }
    }
    public partial class SoftPanelUtils
    {
        public static dynamic GetSupplementalTextForAmRejection(dynamic amRejectionOffset, dynamic offsetLessThanOrEqualTo1MHz) => default;
        public SoftPanelUtils() { }
    }
    public partial class SortableLocalDataTable
    {
        public virtual dynamic SortDescriptions { get; set; }
        public SortableLocalDataTable() { }
    }
    public enum SortBy
    {
        Detector1_Amptd = 0,
        Detector1_Delta = 1,
        Detector2_Amptd = 2,
        Detector2_Delta = 3,
        Detector3_Amptd = 4,
        Detector3_Delta = 5,
        Frequency = 6,
        Time = 7,
    }
    public enum SortOrder
    {
        Ascending = 0,
        Descending = 1,
        NotAvailable = 2,
    }
    public partial class SortSignals
    {
        public SortSignals() { }
    }
    public enum SourceMode
    {
        Off = 0,
        OFF = 0,
        On = 1,
    }
    public partial class SpecAnNames
    {
        public static global::Keysight.XFramework.Common.ResourceString AutoRangeAttenProtection { get; set; } = "AutoRangeAttenProtection";
        public static global::Keysight.XFramework.Common.ResourceString IdnModel { get; set; } = "IdnModel";
        public SpecAnNames() { }
    }
    public partial class SpectrumDetectorType
    {
        public SpectrumDetectorType() { }
    }
    public partial class SpectrumOrderType
    {
        public SpectrumOrderType() { }
    }
    public enum SpreadCodeType
    {
        Bits16 = 0,
        Bits32 = 1,
    }
    public enum SrsDemodConfigSegment
    {
        AutoSync = 0,
    }
    public partial class StateHelpersBase
    {
        public static string DisplayNDecimal(dynamic value, int p1) => default;
        public StateHelpersBase() { }
    }
    public partial class StatusInfo
    {
        public virtual dynamic Message { get; set; }
        public virtual dynamic Type { get; set; }
        public StatusInfo() { }
    }
    public enum StatusType
    {
        Information = 0,
    }
    public partial class StdModeEnum
    {
        public static global::Keysight.XFramework.Presentation.StdModeEnum Ax { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum AX_ERSU { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum AX_MU { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum AX_SU { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum AX_TB { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum Idle11ax { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum MESH { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum Mode_HE_MU { get; set; }
        public static global::Keysight.XFramework.Presentation.StdModeEnum TriggerBased { get; set; }
        public StdModeEnum() { }
    }
    public partial class StdSettingsPanelViewModel<T0> : global::Keysight.XFramework.Presentation.SettingsPanelViewModelEx
    {
        public StdSettingsPanelViewModel(object viewData, object parent, object locator, object serviceContext) : base(viewData, parent, locator, serviceContext) { ValueUtils.AddAll(this, viewData, null); }
        public override void Initialize() { }
        public StdSettingsPanelViewModel() { }
    }
    public enum StoredGramType
    {
        AcqInterval = 0,
        Gram = 1,
        IntraAcqGram = 2,
        Powergram = 3,
        RtPowergram = 4,
        RtSpectrumGram = 5,
        StoredGramPvTime = 6,
        StoredGramRtPvTime = 7,
        StoredGramRtTrace = 8,
        StoredGramTrace = 9,
    }
    public partial class StringParamValue : global::Keysight.XFramework.Presentation.ParamValue
    {
        public StringParamValue() { }
    }
    public partial class SubCarrier
    {
        public static global::Keysight.XFramework.Presentation.SubCarrier Single { get; set; }
        public SubCarrier() { }
    }
    public partial class SuffixGenreric
    {
        public static string CenterFrequency { get; } = "CenterFrequency";
        public static string RfSpectrum { get; } = "RfSpectrum";
        public static string StartFrequency { get; } = "StartFrequency";
    }
    public partial class SuffixPD
    {
        public static string LimitTest { get; } = "LimitTest";
        public static string PassFailVisible { get; } = "PassFailVisible";
    }
    public partial class SuffixSemiGeneric
    {
        public static string BandPower { get; } = "BandPower";
        public static string BandPowerLimit { get; } = "BandPowerLimit";
        public static string DeltaFreq { get; } = "DeltaFreq";
        public static string FftPoints { get; } = "FftPoints";
        public static string LimitTest { get; } = "LimitTest";
        public static string Pause { get; } = "Pause";
    }
    public partial class SweepPanelViewModelEx : global::Keysight.XFramework.Presentation.ViewModelBase
    {
        public SweepPanelViewModelEx() { }
    }
    public enum SweepTypeUI
    {
        Analog = 0,
        FFT = 1,
    }
    public enum SwpTypeAutoRule
    {
        DynamicRange = 0,
        SweepSpeed = 1,
    }
    public partial class SystemDownconvResolveRule : global::Keysight.XFramework.Presentation.IFreqResolveRule
    {
        public SystemDownconvResolveRule() { }
        dynamic global::Keysight.XFramework.Presentation.IFreqResolveRule.Resolve(dynamic ifFixedFreq, dynamic value, object[] oparam) { return global::System.Math.Abs((double)ifFixedFreq - (double)value); }
    }
    public partial class TableBand
    {
        public TableBand(string freqRange) { }
        public virtual global::System.Func<string> LabelFunction { get; set; }
        public TableBand() { }
    }
    public partial class TableBooleanColumn
    {
        public virtual global::System.EventHandler<dynamic> AttachAction { get; set; }
        public virtual global::System.Func<dynamic, dynamic> CellVisibilityFunction { get; set; }
        public virtual global::System.EventHandler<dynamic> DetachAction { get; set; }
        public TableBooleanColumn() { }
        public new virtual global::System.Func<dynamic> LabelFunction { get; set; }
    }
    public partial class TableBooleanViewParameterArrayColumn
    {
        public virtual dynamic FalseLabelFunc { get; set; }
        public virtual dynamic TrueLabelFunc { get; set; }
        public TableBooleanViewParameterArrayColumn() { }
        public new virtual dynamic LabelFunction { get; set; }
    }
    public partial class TableCollectionChangedNotifier
    {
        public virtual void Reset() { }
        public TableCollectionChangedNotifier() { }
    }
    public partial class TableColumnBase
    {
        public virtual string Name { get; set; }
        public TableColumnBase() { }
    }
    public partial class TableEnumViewParameterArrayColumn
    {
        public virtual global::System.Func<dynamic, dynamic> CellDisabledMessageFunction { get; set; }
        public virtual global::System.Func<dynamic, dynamic> CellVisibilityFunction { get; set; }
        public virtual global::System.Collections.Generic.IEnumerable<object> EnumEntries { get; set; }
        public virtual dynamic EnumLabels { get; set; }
        public virtual global::System.Type EnumType { get; set; }
        public virtual global::Keysight.XFramework.Common.XCascadingListNode TreeInfo { get; set; }
        public TableEnumViewParameterArrayColumn() { }
        public new virtual global::System.Func<dynamic> LabelFunction { get; set; }
    }
    public partial class TableEnumViewParameterColumn
    {
        public virtual global::System.Collections.Generic.IEnumerable<object> EnumEntries { get; set; }
        public virtual global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<object, global::Agilent.SA.Application.ResourceCatalog.LabelProvider>> EnumLabels { get; set; }
        public virtual global::System.Type EnumType { get; set; }
        public TableEnumViewParameterColumn() { }
        public new virtual dynamic LabelFunction { get; set; }
    }
    public partial class TableListAmplitudeParameterColumn
    {
        public virtual string FormatString { get; set; }
        public virtual bool IsAutoAmplitudeUnit { get; set; }
        public virtual dynamic Units { get; set; }
        public TableListAmplitudeParameterColumn() { }
    }
    public partial class TableListFreqParameterColumn
    {
        public virtual string FormatString { get; set; }
        public TableListFreqParameterColumn() { }
    }
    public partial class TableListIntParameterColumn
    {
        public virtual global::Keysight.XFramework.Presentation.DoubleToFormattedHexConverter Converter { get; set; }
        public TableListIntParameterColumn() { }
        public new virtual global::System.Func<dynamic> LabelFunction { get; set; }
    }
    public partial class TableListNumericParameterColumn
    {
        public virtual void Refresh() { }
        public virtual dynamic Converter { get; set; }
        public virtual string FormatString { get; set; }
        public virtual global::System.Func<dynamic> ParameterCreateAction { get; set; }
        public virtual dynamic Units { get; set; }
        public TableListNumericParameterColumn() { }
    }
    public partial class TableListRelativeAmplitudeParameterColumn
    {
        public virtual string FormatString { get; set; }
        public TableListRelativeAmplitudeParameterColumn() { }
    }
    public partial class TableListStringParameterColumn
    {
        public virtual dynamic RefreshAllContents() => default;
        public virtual global::Keysight.XFramework.Common.ValueModifier<global::Keysight.XFramework.Presentation.ViewValueWrapperColumnBase> Modifier { get; set; }
        public TableListStringParameterColumn() { }
        public new virtual global::System.Func<dynamic> LabelFunction { get; set; }
    }
    public partial class TableListTimeParameterColumn
    {
        public TableListTimeParameterColumn() { }
        public new virtual global::System.Action LabelFunction { get; set; }
    }
    public enum TableMetric
    {
        ActualDuration = 0,
        ActualOff = 1,
        ActualOn = 2,
        ActualTimeOff = 3,
        ActualTimeOn = 4,
        AfterMax = 5,
        Amplitude = 6,
        Average_EVMdB = 7,
        Average_EVMdBPeak = 8,
        AveragePower = 9,
        BarkerCode = 10,
        BaseLevel = 11,
        BasePower = 12,
        BeforeMax = 13,
        BestFitApexFrequency = 14,
        BestFitApexOffsetTime = 15,
        BestFitFM_Chirp = 16,
        BestFitFM_ChirpStart = 17,
        BestFitFM_ChirpStop = 18,
        BestFitFM_EVM = 19,
        BestFitFM_MaxAbsoluteDeviation = 20,
        BestFitFM_Mean = 21,
        BestFitFM_Rho = 22,
        BestFitFM_RMS = 23,
        BestFitFM_SlopeStart = 24,
        BestFitFM_SlopeStop = 25,
        BestFitFM_StartDeviation = 26,
        BestFitFM_StopDeviation = 27,
        BestFitFmInl = 28,
        BestFitFmInl2 = 29,
        BestFitFmMean = 30,
        BestFitFmPeakDev = 31,
        BestFitFmSlope = 32,
        BestFitFmSlope2 = 33,
        BestFitFmStart = 34,
        BestFitFmStart2 = 35,
        BestFitFmStop = 36,
        BestFitFmStop2 = 37,
        CarrierFeedthrough = 38,
        CarrierFrequency = 39,
        ChipCount = 40,
        ChipOffset = 41,
        ChipWidth = 42,
        ChirpBandwidth = 43,
        ChirpRate = 44,
        Coef0 = 45,
        Correlation_AmplitudeError = 46,
        Correlation_FreqError = 47,
        Correlation_PhaseError = 48,
        Correlation_rho = 49,
        DecodeErrorRatio = 50,
        Delta = 51,
        Delta_Top = 52,
        DemodEvmRms = 53,
        DetectedBits = 54,
        Droop = 55,
        DroopDb = 56,
        DroopPercent = 57,
        DroopPpm = 58,
        DroopRate = 59,
        DroopStart = 60,
        DroopStop = 61,
        DutyCycle = 62,
        EvmPhase_Peak_Deg = 63,
        EvmPhase_RMS_Deg = 64,
        Fall = 65,
        Fall40Time = 66,
        Fall50Time = 67,
        Fall70Time = 68,
        Fall80Time = 69,
        Fall90Time = 70,
        FallEdge = 71,
        FallTime = 72,
        FieldQuality = 73,
        FmDev_PhaseError_1_m_2 = 74,
        FmDeviation = 75,
        Freq_Base = 76,
        Freq_Chirp = 77,
        Freq_MaxDeviation = 78,
        Freq_Top = 79,
        FreqDiff = 80,
        FreqErr = 81,
        FreqErrorMax = 82,
        FreqErrorMean = 83,
        FreqErrorMin = 84,
        FreqErrorPeak = 85,
        FreqErrorStdDev = 86,
        FreqErrPeak = 87,
        FreqErrPeakLoc = 88,
        FreqMean = 89,
        FreqPkDev = 90,
        FreqSlope = 91,
        FrequencyDeviation = 92,
        FrequencyMean = 93,
        FrequencyOffset = 94,
        IdealDuration = 95,
        IdealOff = 96,
        IdealOn = 97,
        IdealTimeOff = 98,
        IdealTimeOn = 99,
        IdentationGreater = 100,
        IdentationLess = 101,
        IdentationMetric = 102,
        InstFreqAtIdealTime = 103,
        IntervalTime = 104,
        MainlobeWidth = 105,
        MarkerFreq = 106,
        MarkerLevel = 107,
        MarkerTime = 108,
        Max_00_10 = 109,
        Max_10_90 = 110,
        Max_90_100 = 111,
        Max_Top = 112,
        Max_Top_Ripple_pp = 113,
        MaxModulationType = 114,
        MaxPRI = 115,
        Mean_Top = 116,
        MeanLevel = 117,
        Min_00_10 = 118,
        Min_10_90 = 119,
        Min_90_100 = 120,
        Min_Top = 121,
        MinPRI = 122,
        MissingCounter = 123,
        MissingRate = 124,
        Modulation = 125,
        None = 126,
        OffOnPowerRatio = 127,
        OffPower = 128,
        OffTime = 129,
        OnLevel = 130,
        OnOffPowerRatio = 131,
        OnPower = 132,
        OutputErrorRatio = 133,
        Overshoot = 134,
        OvershootDb = 135,
        P1dB = 136,
        PdwErrorRatio = 137,
        PeakError = 138,
        PeakLevel = 139,
        PeakMagError_dB = 140,
        PeakMagError_dBPeak = 141,
        PeakRho = 142,
        PeakSettled = 143,
        PeakSidelobeLevel = 144,
        PeakSidelobeTime = 145,
        PeakToAverage = 146,
        PeakToPeakFreqError = 147,
        Phase_FirstDerivative = 148,
        Phase_Max = 149,
        Phase_Mean = 150,
        Phase_Min = 151,
        Phase_Slope = 152,
        Phase_StandardDeviation = 153,
        PhaseDiff = 154,
        PhaseErr = 155,
        PhaseError_Deg = 156,
        PhaseErrorPeak_Deg = 157,
        PhaseErrPeak = 158,
        PhaseErrPeakLoc = 159,
        PhaseMean = 160,
        PhasePkDev = 161,
        Power = 162,
        Prf = 163,
        Pri = 164,
        PRI = 165,
        PRI_Deviation = 166,
        PRI_MaxDeviation = 167,
        PRI_Slope = 168,
        PRI_Violation = 169,
        PulseCompressionRatio = 170,
        PulseCounter = 171,
        PulseDataDoneCounter = 172,
        PulseRepetitionInterval = 173,
        PulseToPulseFreqDiff = 174,
        PulseWidth = 175,
        QualityFactor = 176,
        RecurPeriod = 177,
        RepetitionIntervalCounter = 178,
        Ripple = 179,
        RippleDb = 180,
        RipplePeakFreq = 181,
        Rise = 182,
        RiseEdge = 183,
        RisePercent = 184,
        RiseTime = 185,
        RiseUncertainty = 186,
        RisingEdge = 187,
        RMS_00_10 = 188,
        RMS_10_90 = 189,
        RMS_90_100 = 190,
        RMS_EVMdB = 191,
        RMS_EVMdBPeak = 192,
        RMS_EVMPercent = 193,
        RMS_FE = 194,
        RopePercent = 195,
        Score = 196,
        SettledRipple = 197,
        StandardDeviation_Top = 198,
        StandardDeviation_Top_Ripple = 199,
        TimeOfArrival = 200,
        TopAtMax = 201,
        TopAtMin = 202,
        TopAtPct = 203,
        TopBaseRatio = 204,
        TopLevel = 205,
        TopPower = 206,
        ToptoRipple = 207,
        ToptoVid = 208,
        VidAVG = 209,
        VidFallRatio = 210,
        VidFromTop = 211,
        VidGreater = 212,
        VidLess = 213,
        VidRiseRatio = 214,
        VidSettled = 215,
        VidTime = 216,
        Vtop = 217,
        Width = 218,
    }
    public partial class TableNumericColumn
    {
        public virtual global::System.Func<dynamic, dynamic> CellVisibilityFunction { get; set; }
        public virtual global::System.Func<dynamic, dynamic> GetFunction { get; set; }
        public virtual global::System.EventHandler<dynamic> SetFunction { get; set; }
        public TableNumericColumn() { }
        public new virtual global::System.Func<dynamic> LabelFunction { get; set; }
    }
    public partial class TableNumericViewFreqParameterArrayColumn
    {
        public virtual dynamic Units { get; set; }
        public TableNumericViewFreqParameterArrayColumn() { }
        public new virtual global::System.Action LabelFunction { get; set; }
    }
    public partial class TableNumericViewParameterArrayColumn
    {
        public virtual global::System.Action<dynamic> CellDisabledMessageFunction { get; set; }
        public virtual global::System.Func<dynamic, dynamic> CellVisibilityFunction { get; set; }
        public virtual dynamic Converter { get; set; }
        public virtual string FormatString { get; set; }
        public virtual bool IsAutoAmplitudeUnit { get; set; }
        public virtual dynamic Units { get; set; }
        public TableNumericViewParameterArrayColumn() { }
        public new virtual global::System.Func<dynamic> LabelFunction { get; set; }
    }
    public partial class TableNumericViewParameterListColumn
    {
        public virtual global::System.Func<int, dynamic> CellVisibilityFunction { get; set; }
        public virtual dynamic Units { get; set; }
        public TableNumericViewParameterListColumn() { }
        public new virtual dynamic LabelFunction { get; set; }
    }
    public partial class TableOnOffViewParameterArrayColumn
    {
        public virtual global::System.Action<dynamic> CellDisabledMessageFunction { get; set; }
        public virtual global::System.Func<dynamic, dynamic> CellVisibilityFunction { get; set; }
        public TableOnOffViewParameterArrayColumn() { }
        public new virtual global::System.Func<dynamic> LabelFunction { get; set; }
    }
    public partial class TableOnOffViewParameterListColumn
    {
        public virtual global::System.Func<int, dynamic> CellVisibilityFunction { get; set; }
        public virtual global::Keysight.XFramework.Common.ValueModifier<global::Keysight.XFramework.Presentation.ViewValueWrapperColumnBase> Modifier { get; set; }
        public TableOnOffViewParameterListColumn() { }
        public new virtual dynamic LabelFunction { get; set; }
    }
    public partial class TableResultColumn : global::Keysight.XFramework.Presentation.TableColumnBase
    {
        public virtual bool CanUserSort { get; set; }
        public virtual global::System.Func<int, dynamic> CellVisibilityFunction { get; set; }
        public virtual dynamic Comparer { get; set; }
        public virtual global::System.Func<int, object> GetFunction { get; set; }
        public virtual global::System.Func<dynamic, dynamic> GetSortValueFunc { get; set; }
        public virtual global::System.Func<int, object> StyleFunc { get; set; }
    }
    public partial class TableResultHolder
    {
        public virtual void AddColumnRange(int i, dynamic refArray) { }
        public virtual dynamic Columns { get; set; }
        public TableResultHolder() { }
    }
    public partial class TableViewDataBase<T0>
    {
        protected virtual void AddColumns(dynamic table) { }
        protected virtual void AddColumns(global::Keysight.XFramework.Presentation.LocalDataTable table) { }
        public TableViewDataBase(global::Keysight.XFramework.Common.ServiceContext serviceContext, string p1) { ServiceContext = serviceContext; _data = new global::System.Collections.Generic.List<T0>(); var table = new global::Keysight.XFramework.Presentation.LocalDataTable(p1) { RowCountFunction = () => (int)_data.Count }; AddColumns(table); Values.Add(p1, table); }
        public virtual void FireDataChanged() { }
        public virtual dynamic _data { get; set; }
        public TableViewDataBase() { }
    }
    public partial class TabName
    {
        public static dynamic GetFunction { get; set; }
        public static string Value { get; set; }
        public TabName() { }
    }
    public partial class TddLteAdvPvTMeasurement
    {
        public TddLteAdvPvTMeasurement() { }
    }
    public partial class TddLteAnalysisSlotSelection
    {
        public static implicit operator global::Keysight.XFramework.Presentation.TddLteAnalysisSlotSelection(int value) => default;
        public TddLteAnalysisSlotSelection() { }
    }
    public partial class TestConditionType
    {
        public TestConditionType() { }
    }
    public partial class TestModelWcdmaBsType
    {
        public TestModelWcdmaBsType() { }
    }
    public enum TestModelWcdmaMsType
    {
        Custom = 0,
        Default = 1,
        MsTypeAlt1 = 2,
        MsTypeAlt2 = 3,
    }
    public partial class TimeOffsetUnit
    {
        public static global::Keysight.XFramework.Presentation.TimeOffsetUnit Chip { get; set; }
        public static global::Keysight.XFramework.Presentation.TimeOffsetUnit Microsecond { get; set; }
        public TimeOffsetUnit() { }
    }
    public enum TimeOffsetUnitType
    {
        Time = 0,
    }
    public partial class TimePrecision
    {
        public const int DigitalitizedTime = 0;
    }
    public partial class TimeQualifiedCriteria
    {
        public TimeQualifiedCriteria() { }
    }
    public partial class TimeScaling
    {
        public const int Base6 = 0;
    }
    public partial class TimeTraceData
    {
        public static global::Keysight.XFramework.Presentation.TimeTraceData OffTimeValues { get; set; }
        public static global::Keysight.XFramework.Presentation.TimeTraceData OnTimeValues { get; set; }
        public static global::Keysight.XFramework.Presentation.TimeTraceData Pvt_Res1 { get; set; }
        public static global::Keysight.XFramework.Presentation.TimeTraceData Pvt_Res2 { get; set; }
        public static global::Keysight.XFramework.Presentation.TimeTraceData Ripple_Res1 { get; set; }
        public static global::Keysight.XFramework.Presentation.TimeTraceData Ripple_Res2 { get; set; }
        public virtual dynamic Value { get; set; }
        public TimeTraceData() { }
    }
    public enum TimingEstimationType
    {
        Ccorder = 0,
        Channel = 1,
        Global = 2,
    }
    public partial class ToiResults
    {
        public virtual double Delta { get; set; }
        public virtual double Toi { get; set; }
        public virtual dynamic Tone { get; set; }
        public virtual dynamic X { get; set; }
        public virtual dynamic Y { get; set; }
        public virtual bool ZeroSpan { get; set; }
        public ToiResults() { }
        public partial class ToneData
        {
            public virtual double Amplitude { get; set; }
            public virtual double Frequency { get; set; }
            public virtual double RelativeAmplitude { get; set; }
            public virtual double Toi { get; set; }
            public ToneData() { }
        }
    }
    public partial class TopBaseCalculationMethod
    {
        public TopBaseCalculationMethod() { }
    }
    public partial class TouchableElement
    {
        public TouchableElement() { }
    }
    public partial class TouchableElement<T0>
    {
        public virtual void FinishGestureHandling() { }
        public virtual bool HandlePan(global::Keysight.XFramework.Presentation.TouchData data) => default;
        public virtual bool HandlePinch(global::Keysight.XFramework.Presentation.TouchData data) => default;
        public virtual bool HandleSingleTap(global::Keysight.XFramework.Presentation.TouchCoordinate data) => default;
        public virtual void StartGestureHandling(global::Keysight.XFramework.Presentation.TouchCoordinate position) { }
        public TouchableElement() { }
    }
    public partial class TouchableGrid
    {
        public virtual void FinishGestureHandling() { }
        protected virtual double GetVerticalPinchYStart(double yZoomRatio, double yZoomCenter) => default;
        public virtual void StartGestureHandling(global::Keysight.XFramework.Presentation.TouchCoordinate position) { }
        public virtual dynamic Callback { get; set; }
        public TouchableGrid() { }
    }
    public partial class TouchCoordinate
    {
        public virtual dynamic X { get; set; }
        public virtual dynamic Y { get; set; }
        public TouchCoordinate() { }
    }
    public partial class TouchData
    {
        public virtual dynamic GestureMode { get; set; }
        public virtual dynamic MainPoint { get; set; }
        public virtual dynamic RawPoint1 { get; set; }
        public virtual dynamic RawPoint2 { get; set; }
        public virtual dynamic XScale { get; set; }
        public TouchData() { }
    }
    public partial class TouchDataRoutedEventArgs
    {
        public virtual dynamic Data { get; set; }
        public virtual global::System.Windows.UIElement RefElement { get; set; }
        public TouchDataRoutedEventArgs() { }
    }
    public partial class TouchFeedbackRoutedEventArgs
    {
        public TouchFeedbackRoutedEventArgs() { }
    }
    public partial class TouchPositionRoutedEventArgs
    {
        public virtual dynamic Position { get; set; }
        public virtual dynamic RefElement { get; set; }
        public TouchPositionRoutedEventArgs() { }
    }
    public partial class TouchRoutedEventArgs
    {
        public TouchRoutedEventArgs() { }
    }
    public enum TraceAvgType
    {
        ContinuousAvg = 0,
        MaxHold = 1,
        Off = 2,
    }
    public enum TraceData
    {
        _1DB_BW_Low = 0,
        CcdfCurve = 1,
        Dft = 2,
        EvmMagnitude = 3,
        EvmSpectrum = 4,
        EvmVsPulse = 5,
        Freq = 6,
        FreqMeasSpectrumPTrace = 7,
        FreqTimeTrace = 8,
        FrequencyDemodulation = 9,
        FrequencyDemodulationResidual = 10,
        FrequencyEstimation = 11,
        Histogram = 12,
        HistogramEvm = 13,
        HistogramIQ = 14,
        HistogramIQinPercent = 15,
        InstFrequency = 16,
        IQ_AmPmSymmetry = 17,
        LongFrequencyVersusTime = 18,
        LongPowerVersusTime = 19,
        LongPulseTableScatterPlotTrace = 20,
        Mag_Spectrum = 21,
        Mag_SpectrumSymmetry = 22,
        MeasurementTable = 23,
        None = 24,
        PDF = 25,
        PeakPowerDistribution = 26,
        PeakPowerHistory = 27,
        PeakPowerVsFrequency = 28,
        Phase = 29,
        Phase_Spectrum = 30,
        PhaseDemodulation = 31,
        PhaseDemodulationResidual = 32,
        PhaseDft = 33,
        PhaseEstimation = 34,
        PhaseFrequency = 35,
        PhaseFrequencyResidual = 36,
        Power = 37,
        PowerDemodulation = 38,
        ProbabilityOfDetection = 39,
        ProbabilityOfDetectionTable = 40,
        ProcessedDft = 41,
        ProcessedDftPhase = 42,
        ProcessedEvm = 43,
        ProcessedEvmMagnitude = 44,
        ProcessedEvmSpectrum = 45,
        ProcessedFrequencySpectrum = 46,
        ProcessedIQ = 47,
        ProcessedMagnitude = 48,
        Pspectrum = 49,
        PulseStateInEachTimeSpan = 50,
        PulseTableScatterPlotTrace = 51,
        Residual = 52,
        Scalloping_Spectrum = 53,
        Spectrogram = 54,
        SpectrogramterSpectrum = 55,
        Spectrum = 56,
        SpectrumDataTable = 57,
        Time = 58,
        Trace = 59,
        Trace1 = 60,
        TrendLine1 = 61,
        TrendLine2 = 62,
        TrendLine3 = 63,
        TrendLine4 = 64,
        TrendLineOfHistogram = 65,
        TrendLineTable = 66,
        Tssb_Spectrum = 67,
        Tssb_SpectrumSymmetry = 68,
    }
    public partial class TraceGestureController
    {
        public TraceGestureController(object coordinateConverter) { }
        public virtual void AddElement(global::Keysight.XFramework.Presentation.TouchableElement item) { }
        public virtual void ClearElements() { }
        public virtual void OnLongPress(dynamic position) { }
        public virtual void OnPan(dynamic data) { }
        public virtual void OnPinch(dynamic data) { }
        public virtual void OnSingleTap(dynamic position) { }
        public virtual void OnTouchFinished() { }
        public virtual void OnTouchStarting(dynamic position) { }
        public virtual void SetContext(global::System.Windows.Point point) { }
        public virtual void SetDataContext(dynamic dataContext) { }
        public virtual void SetHost(dynamic p0) { }
        public TraceGestureController() { }
    }
    public partial class TracePanelView
    {
        public TracePanelView() { }
    }
    public partial class TraceResultConstants
    {
        public static string GraticuleParaName { get; } = "GraticuleParaName";
    }
    public partial class TraceResultProperties
    {
        public static int MeasuredTraceKey { get; set; }
        public TraceResultProperties() { }
    }
    public partial class TraceStateFactory
    {
        public static dynamic KeyTrc(dynamic dataName, int p1, string p2) => $"{dataName}{p1}{p2}";
        public TraceStateFactory() { }
    }
    public enum TraceTypes
    {
        DemodBitData = 0,
    }
    public partial class TransformedValue<T0> : global::Keysight.XFramework.Presentation.ViewValueBase, global::Keysight.XFramework.Common.IViewValue
    {
        public TransformedValue() { }
    }
    public partial class TransmitAnalysisMeasurement
    {
        public partial class CBluetoothNames : global::Agilent.SA.Measurements.TransmitAnalysisMeasurement.CBluetoothNames { }
        public enum MarkerFunctionType
        {
            Off = 0,
            Band = 1,
            Noise = 2,
            BandPower = 3,
        }
        public TransmitAnalysisMeasurement() { }
        public enum MarkerTrace
        {
            IQVsFrequency = 0,
            IQVsSample = 1,
            IQVsTime = 2,
        }
    }
    public partial class TreeLayoutDescriptorNode
    {
        public virtual dynamic Children { get; set; }
        public virtual dynamic Content { get; set; }
        public TreeLayoutDescriptorNode() { }
    }
    public enum TreeLayoutSide
    {
        Bottom = 0,
    }
    public enum TriggerHoldoffType
    {
        Above = 0,
        Below = 1,
        Normal = 2,
    }
    public partial class TriHorizontalResultViewModel : global::Keysight.XFramework.Presentation.ResultSetViewModelEx
    {
        protected virtual void OnSelectedResultChanged(global::Keysight.XFramework.Presentation.SelectionChangeInfo e) { }
        public TriHorizontalResultViewModel(object viewData, object parent, object locator, global::Keysight.XFramework.Common.ServiceContext context) : base(viewData, parent, locator, context) { }
        public virtual void ChangeResult(dynamic result1, global::Keysight.XFramework.Presentation.IViewModel newValue) { }
        public virtual dynamic GetOrdinalFromContent(dynamic newVal) => default;
        public virtual dynamic GetResultByOrdinal(int p0) => default;
        public virtual void Initialize() { }
        public virtual void InsertSibling(dynamic bottom) { }
        public virtual void ResizeChildren(global::System.Windows.GridLength p0, global::System.Windows.GridLength p1, global::System.Windows.GridLength p2, global::System.Windows.GridLength p3) { }
        public virtual dynamic SetResultByIndex(global::Keysight.XFramework.Presentation.ResultViewModel p0, string p1) => default;
        public virtual void SetSize(double splitResultWidth, double splitResultWidth1) { }
        public TriHorizontalResultViewModel() { }
    }
    public partial class TunedRfLvlBaseMeasurement
    {
        public TunedRfLvlBaseMeasurement(string name) : base(name) { }
    }
    public partial class TVTriggerField
    {
        public TVTriggerField() { }
    }
    public partial class TVTriggerStandard
    {
        public TVTriggerStandard() { }
    }
    public partial class TwoColumnsDataTable
    {
        public TwoColumnsDataTable(object p0, object data) { }
        public virtual void CreateLocalDataTable(dynamic tableInfo, bool p1) { }
        public virtual void CreateTableControlValues(string[] ctrlMenu) { }
        public virtual dynamic DataTable { get; set; }
        public virtual dynamic DataTableInfo { get; set; }
        public TwoColumnsDataTable() { }
        public partial class TwoColumnsDataTableInfo
        {
            public virtual dynamic Column1LabelFunc { get; set; }
            public virtual global::Keysight.SA.Data.IListParameter Column1ListParam { get; set; }
            public virtual string Column1Name { get; set; }
            public virtual dynamic Column2LabelFunc { get; set; }
            public virtual global::Keysight.SA.Data.IListParameter Column2ListParam { get; set; }
            public virtual string Column2Name { get; set; }
            public virtual string TableName { get; set; }
            public TwoColumnsDataTableInfo() { }
        }
    }
    public partial class TwoDimensionalImmediateActionCommand
    {
        public virtual void Callback(int p0, int p1) { }
        public virtual string Name { get; set; }
        public TwoDimensionalImmediateActionCommand() { }
    }
    public partial class TwoDimensionalScpiCommand
    {
        public virtual dynamic Array { get; set; }
        public virtual string Name { get; set; }
        public virtual dynamic ObjectKeyName { get; set; }
        public virtual dynamic Suffix1Base { get; set; }
        public virtual int Suffix2Base { get; set; }
        public TwoDimensionalScpiCommand() { }
    }
    public partial class TxBandSpurUtils
    {
        public static void CalcMarkerResults(dynamic data, out double markerOffset, out double markerAmpl, out double markerDeltaCarrier, bool p4) { markerOffset = default; markerAmpl = default; markerDeltaCarrier = default; }
        public TxBandSpurUtils() { }
    }
    public enum UEPhaseNoiseOptimization
    {
        DFTTD = 0,
        DFTv2 = 1,
    }
    public partial class UiAppKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString Calibrating { get; set; } = "Calibrating";
        public static global::Keysight.XFramework.Common.ResourceString Recal { get; set; } = "Recal";
        public static global::Keysight.XFramework.Common.ResourceString RemainingTime { get; set; } = "RemainingTime";
        public static global::Keysight.XFramework.Common.ResourceString Uncal { get; set; } = "Uncal";
        public UiAppKeys() { }
    }
    public partial class UiMsmtKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString CenterFrequency { get; set; } = "CenterFrequency";
        public static global::Keysight.XFramework.Common.ResourceString RatioReference { get; set; } = "RatioReference";
        public static global::Keysight.XFramework.Common.ResourceString TunedRange { get; set; } = "TunedRange";
        public static global::Keysight.XFramework.Common.ResourceString YAxisUnit { get; set; } = "YAxisUnit";
        public UiMsmtKeys() { }
    }
    public partial class UndoRedoItem
    {
        public virtual void Add(global::Keysight.XFramework.Presentation.IUndoRedoUnit unit) { }
        protected virtual void Dispose(bool disposing) { }
        public virtual void Redo() { }
        public virtual void Undo() { }
        public UndoRedoItem(object inputOutputPreset, global::Agilent.SA.Application.IMeasurement meas, global::System.Func<string> labelFunc, bool p3) { }
        public virtual dynamic _measurement { get; set; }
        public virtual bool OnlySourceChange { get; set; }
        public UndoRedoItem() { }
    }
    public partial class UnsupportedFeature
    {
        public static bool Enabled(string p0) => default;
        public UnsupportedFeature() { }
    }
    public partial class UpdateResultUtils
    {
        public static dynamic GetAmplitudeText(dynamic data, dynamic amplitude) => default;
        public static dynamic GetDeltaLimitText(dynamic data, dynamic amplitude, dynamic limitValue) => default;
        public static string GetDetectorTrace1AnnotationLabel(dynamic data) => default;
        public static string GetDetectorTrace2AnnotationLabel(dynamic data) => default;
        /// <summary>The spurious range shown (1-based): the data's display range number.</summary>
        public static dynamic GetDisplayNumber(global::Agilent.SA.InstInterfaces.IDataDictionary dataDictionary) =>
            dataDictionary.SafeGet<global::Keysight.SA.Data.IIntParameter>(global::Agilent.SA.Measurements.SpuriousEmission.SpuriousEmissionNameStrings.DisplayRangeNumber).Value;
        public static dynamic GetFrequencyText(dynamic data, dynamic frequency, int p2) => default;
        public static dynamic GetLimitText(dynamic data, dynamic limitValue) => default;
        public UpdateResultUtils() { }
    }
    public enum UplinkDpchConfigType
    {
        Config1_NoEDpch = 0,
        Config2_With_DPDCH = 1,
        Config2_Without_DPDCH = 2,
        Config3_NoDPDCH = 3,
    }
    public partial class UpperTabs
    {
        public static dynamic IndexOf(dynamic peakSearchVm) => default;
        public static void Move(dynamic peakSearchConfigIndex, dynamic p1) { }
        public UpperTabs() { }
    }
    public partial class UseLimitLine
    {
        public UseLimitLine() { }
    }
    public partial class UserChannelIndex
    {
        public UserChannelIndex() { }
    }
    public enum UserChInfoSegment
    {
        CellId = 0,
        HyperFrameNumber = 1,
        Include = 2,
        NBIoT_AbsoluteFrameNumber = 3,
        NrsPower = 4,
        Rnti = 5,
        SystemFrameNumber = 6,
        UserProfile = 7,
    }
    public enum UserPortLine
    {
        None = 0,
        T1R4 = 1,
        T2 = 2,
        T3R2 = 3,
    }
    public partial class UserTrace
    {
        public virtual bool Display { get; set; }
        public virtual bool Update { get; set; }
        public UserTrace() { }
    }
    public partial class ValueCollection
    {
        public ValueCollection() { }
    }
    public partial class ValueControls
    {
        public static readonly global::System.Windows.DependencyProperty DataGridFooterProperty = global::System.Windows.DependencyProperty.RegisterAttached("DataGridFooter", typeof(object), typeof(ValueControls));
        public static object GetDataGridFooter(global::System.Windows.DependencyObject element) => (object)element.GetValue(DataGridFooterProperty);
        public static void SetDataGridFooter(global::System.Windows.DependencyObject element, object value) => element.SetValue(DataGridFooterProperty, value);
        public static readonly global::System.Windows.DependencyProperty LabelProperty = global::System.Windows.DependencyProperty.RegisterAttached("Label", typeof(object), typeof(ValueControls));
        public static object GetLabel(global::System.Windows.DependencyObject element) => (object)element.GetValue(LabelProperty);
        public static void SetLabel(global::System.Windows.DependencyObject element, object value) => element.SetValue(LabelProperty, value);
        public ValueControls() { }
    }
    public partial class ValueMetadataBase
    {
        public ValueMetadataBase(string mapKey) { Key = mapKey; }
        public virtual string Key { get; set; }
        public virtual void ConditionalInvoke(global::System.Func<dynamic> p0) => p0?.Invoke();
        public virtual void ConditionalInvoke(global::System.Action action) => action?.Invoke();
        public virtual dynamic DisabledMessageFunc { get; set; }
        public virtual bool IsReadOnly { get; set; }
        public virtual bool IsVisible { get; set; } = true;
        public ValueMetadataBase() { }
    }
    public partial class ValuesAddresses
    {
        public static string GateMethod { get; } = "GateMethod";
        public static string GateState { get; } = "GateState";
        public static string PhaseAnnotation { get; } = "PhaseAnnotation";
    }
    public partial class ValueUtilities
    {
        public static void ConditionalInvoke(dynamic p0, global::System.Action action) { }
        public ValueUtilities() { }
    }
    public partial class ValueUtils
    {
        public static void AddAllValuesExcept(dynamic p0, dynamic viewData, dynamic excludeKeys) { ValueUtils.AddAll(p0, viewData, excludeKeys); }
        public static void AddValuesByName(dynamic p0, dynamic viewData) { ValueUtils.AddAll(p0, viewData, null); }
        public static void AddValuesByName(dynamic p0, dynamic viewData, dynamic commandList, dynamic queryList) { ValueUtils.AddAll(p0, viewData, null); }
        public static void AddValuesByName(dynamic p0, dynamic viewData, dynamic p2) { ValueUtils.AddAll(p0, viewData, null); }
        public static dynamic GetAutoValue(dynamic data, string p1) => new global::Keysight.XFramework.Common.BooleanParamValue((object)data, p1);
        public static dynamic GetLabelFunc(string centerFrequencyAnnotationKey, dynamic valuesInfo) => default;
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, dynamic includeList) { ValueUtils.Include(p0, viewData, includeList); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11) { ValueUtils.Include(p0, viewData, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9) { ValueUtils.Include(p0, viewData, p2, p3, p4, p5, p6, p7, p8, p9); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11, string p12, string p13, string p14, string p15, string p16, string p17, string p18) { ValueUtils.Include(p0, viewData, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, dynamic obwVisible, dynamic obwPower, dynamic obwThreshold, dynamic obwThresholdOn, dynamic activeTraceShadowObwTabView) { ValueUtils.Include(p0, viewData, obwVisible, obwPower, obwThreshold, obwThresholdOn, activeTraceShadowObwTabView); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10) { ValueUtils.Include(p0, viewData, p2, p3, p4, p5, p6, p7, p8, p9, p10); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, dynamic measInterval, dynamic measOffset, dynamic resultLengthIn, dynamic maxResultLength, dynamic fromHtSig, dynamic resultLengthInAuto) { ValueUtils.Include(p0, viewData, measInterval, measOffset, resultLengthIn, maxResultLength, fromHtSig, resultLengthInAuto); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, string p2, string p3, string p4) { ValueUtils.Include(p0, viewData, p2, p3, p4); }
        public static void IncludeValuesByName(dynamic p0, global::Agilent.SA.Vsa.IViewDataEx viewData, string p2, string p3) { ValueUtils.Include(p0, viewData, p2, p3); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, string p2, string p3, string p4, string p5) { ValueUtils.Include(p0, viewData, p2, p3, p4, p5); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, dynamic acpVisible, dynamic acpRefOffset, dynamic acpRefBw, dynamic acpRefRrc, dynamic acpRefAlpha, dynamic acpOffsetRrc, dynamic activeTraceShadowAcpTabView) { ValueUtils.Include(p0, viewData, acpVisible, acpRefOffset, acpRefBw, acpRefRrc, acpRefAlpha, acpOffsetRrc, activeTraceShadowAcpTabView); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, dynamic demodSymbolShape, dynamic demodStateShape, dynamic demodTblFormat, dynamic demodTimeUnit, dynamic demodFreqUnit, dynamic demodShow2DAvgLine, dynamic demodStateSize, dynamic xEyeLength, dynamic phsOffset, dynamic unwrapRef, dynamic aperture) { ValueUtils.Include(p0, viewData, demodSymbolShape, demodStateShape, demodTblFormat, demodTimeUnit, demodFreqUnit, demodShow2DAvgLine, demodStateSize, xEyeLength, phsOffset, unwrapRef, aperture); }
        public static void IncludeValuesByName(dynamic p0, dynamic viewData, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11, string p12, string p13, string p14, string p15, string p16) { ValueUtils.Include(p0, viewData, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16); }
        public static dynamic IsKeyVisible(string p0, dynamic info) => info == null || !info.VisibleState.ContainsKey(p0) || info.VisibleState[p0];
        public static dynamic KeyMap(dynamic valuesInfo) => valuesInfo?.KeyMap;
        public static dynamic Properties { get; set; } = new ValueUtilsPropertyNames();
        public ValueUtils() { }
    }
    public enum VecConstlnEnum
    {
        Constellation = 0,
        Symbol_Points = 1,
        X32 = 2,
    }
    /// <summary>What a polar graph draws of a constellation (typed further in place: an engine enum).</summary>
    public enum VecConstlnType
    {
        SymbolsOnly = 0,
        TraceOnly = 1,
    }
    public partial class VerticalPositionSlider
    {
        public virtual dynamic MaxSliderValue { get; set; }
        public virtual dynamic MinSliderValue { get; set; }
        public virtual double MinWidth { get; set; }
        public virtual double Width { get; set; }
        public VerticalPositionSlider() { }
    }
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public partial class ViewAttribute : global::System.Attribute
    {
        public ViewAttribute(object p0) { }
        public ViewAttribute() { }
    }
    public partial class ViewDataExtension
    {
        public static TM0 SafeGetValue<TM0>(dynamic values, string coupledKey) => values is global::Keysight.XFramework.Common.Values held ? held.SafeGetValue<TM0>(coupledKey) : default;
        public ViewDataExtension() { }
    }
    public partial class ViewInfo
    {
        public virtual bool IsSelectable { get; set; }
        public ViewInfo() { }
    }
    public partial class ViewLoadedEventArgs
    {
        public ViewLoadedEventArgs() { }
    }
    public partial class ViewLocator
    {
        public static dynamic Ancestor(int p0) => default;
        public virtual dynamic CreateChild(dynamic childName) => default;
        public static dynamic CreateChild(dynamic childName, dynamic none) => default;
        public virtual dynamic LeafTokenName { get; set; }
        public ViewLocator() { }
    }
    public partial class ViewModelActivationInfo
    {
        public virtual dynamic ChildViewModel { get; set; }
        public ViewModelActivationInfo() { }
    }
    public partial class ViewModelUtils
    {
        public static void SetParameter(dynamic values, string p1, dynamic data, dynamic refLevelKey) { }
        public static void ToggleVMVisibility(bool anyResultsSelected, dynamic values, string name) { }
        public static void ToggleVMVisibility(bool visible, dynamic values) { }
        public ViewModelUtils() { }
    }
    public partial class ViewModelValue
    {
        public static dynamic operator *(global::Keysight.XFramework.Presentation.ViewModelValue a, int b) => default;
        public ViewModelValue() { }
    }
    public partial class ViewNames
    {
        public static global::Keysight.XFramework.Common.ResourceString NR5GEvmNormal { get; set; } = "NR5GEvmNormal";
        public ViewNames() { }
    }
    public partial class ViewParameter
    {
        public ViewParameter() { }
    }
    public enum ViewPresets
    {
        Basic = 0,
        CrossCarrierSummary = 1,
        MeasSummary = 2,
        MimoSummary = 3,
        RbSlotMeas = 4,
        SubcarrierMeas = 5,
    }
    public partial class ViewSelection
    {
        public static global::Keysight.XFramework.Presentation.ViewSelection CarrierInfo { get; set; }
        public ViewSelection() { }
    }
    public enum ViewSelectionEnum
    {
        Absolute = 0,
        Absolute_dB = 1,
        Relative = 2,
    }
    public enum ViewType
    {
        IQ = 0,
        RfEnvelope = 1,
    }
    public partial class ViewUtil
    {
        public static bool IsTraceZoomOn(dynamic data, dynamic viewTypeValue) => default;
        public static bool IsUserView() => default;
        public ViewUtil() { }
    }
    public partial class ViewValueBase
    {
        public ViewValueBase() { }
    }
    public partial class ViewValueCollection
    {
        public virtual void Add(global::Keysight.XFramework.Common.ActionValue editLimitFormFunctionValue) { (this as global::Keysight.XFramework.Common.Values)?.Add((object)editLimitFormFunctionValue); }
        public ViewValueCollection() { }
    }
    public partial class ViewValueTableColumn
    {
        public virtual global::System.Func<dynamic, dynamic> GetViewValueFunc { get; set; }
        public ViewValueTableColumn() { }
        public new virtual dynamic LabelFunction { get; set; }
    }
    public partial class ViewValueWrapperColumn
    {
        public virtual global::Agilent.SA.InstInterfaces.SimpleCellGetter<global::Keysight.XFramework.Common.IViewValue> CellGetter { get; set; }
        public ViewValueWrapperColumn() { }
        public new virtual dynamic LabelFunction { get; set; }
    }
    public partial class ViewValueWrapperColumnBase
    {
        public ViewValueWrapperColumnBase() { }
    }
    public partial class VisibilityType
    {
        public static global::Keysight.XFramework.Presentation.VisibilityType Collapsed { get; set; }
        public static global::Keysight.XFramework.Presentation.VisibilityType Disabled { get; set; }
        public static global::Keysight.XFramework.Presentation.VisibilityType Enabled { get; set; }
        public static global::Keysight.XFramework.Presentation.VisibilityType Normal { get; set; }
        public static global::Keysight.XFramework.Presentation.VisibilityType NotSupported { get; set; }
        public static global::Keysight.XFramework.Presentation.VisibilityType Off { get; set; }
        public static global::Keysight.XFramework.Presentation.VisibilityType On { get; set; }
        public static global::Keysight.XFramework.Presentation.VisibilityType Visible { get; set; }
        public VisibilityType() { }
    }
    public partial class VmaLimit
    {
        public virtual dynamic PassFail { get; set; }
        public virtual bool ResultTraceDisplayOn { get; set; }
        public virtual dynamic ResultTraceIndex { get; set; }
        public VmaLimit() { }
    }
    public partial class VsaMeasurementSuper
    {
        public static dynamic MAX_NUM_TRACE_COUNT { get; set; } = 6;
        public VsaMeasurementSuper() { }
    }
    public partial class WarnBeforeActionPopup
    {
        public static void WarnDlgThenAction(dynamic dialogService, string message, global::System.Action callback) { }
        public WarnBeforeActionPopup() { }
    }
    public partial class WaterfallRectValue
    {
        public WaterfallRectValue(double left, bool lastSet) { }
        public WaterfallRectValue(double p0, bool lastSet, double right) { }
        public WaterfallRectValue() { }
    }
    public partial class WaveformHeader
    {
        public WaveformHeader() { }
    }
    public partial class WaveformLicenseSlot
    {
        public virtual dynamic Status { get; set; }
        public virtual dynamic TimeLocked { get; set; }
        public virtual dynamic WaveformName { get; set; }
        public WaveformLicenseSlot() { }
    }
    public partial class WaveformMultiPackLogicalLicense
    {
        public virtual void ClearSlot(int slotNumber) { }
        public virtual dynamic GetSlot(int slotNumber) => default;
        public virtual dynamic GetSlotTime(int p0) => default;
        public virtual void LockSlot(int p0) { }
        public WaveformMultiPackLogicalLicense() { }
    }
    public enum WcdmaChannelType
    {
        Cpich = 0,
        Dpch = 1,
        HsPdschTest16Qam = 2,
        HsPdschTest64Qam = 3,
        HsPdschTestQpsk = 4,
        HsScch = 5,
        MobileDpcch = 6,
        MobileDpdchOrEDpdchOrUnknown = 7,
        MobileDpdchOrUnknown = 8,
        MobileEDpcch = 9,
        MobileEDpdchOrUnknown = 10,
        MobileHsDpcch = 11,
        PCcpch = 12,
    }
    public enum WcdmaRadioDevice
    {
        UEAntenna = 0,
    }
    public partial class WhichLimit
    {
        public WhichLimit() { }
    }
    public enum WindowShape
    {
        Blackman = 0,
        BlackmanHarris = 1,
        FlatTop = 2,
        Gaussian = 3,
        Hamming = 4,
        Hanning = 5,
        Kb110db = 6,
        Kb70db = 7,
        Kb90db = 8,
        Uniform = 9,
    }
    public partial class WindowTitle
    {
        public static global::System.Func<string> LabelFunc { get; set; }
        public static string Value { get; set; }
        public WindowTitle() { }
    }
    public partial class WindowTraceType
    {
        public virtual global::Agilent.SA.Measurements.DDemod.TraceDataType TraceDataType { get; set; }
        public virtual global::Agilent.SA.Measurements.DDemod.TraceFormatType TraceFormatType { get; set; }
        public WindowTraceType() { }
    }
    public partial class WindowType
    {
        public WindowType() { }
    }
    public enum WLAN11agnModFormat
    {
        BPSK = 0,
        Q16QAM = 1,
        Q64QAM = 2,
        QPSK = 3,
    }
    public partial class WLANGuardInterval
    {
        public static global::Keysight.XFramework.Presentation.WLANGuardInterval Other { get; set; }
        public WLANGuardInterval() { }
    }
    public partial class WLANMeasUtilities
    {
        public static bool CheckWLANLicense(dynamic wlan80211abgjp) => default;
        public static void CopyToArray<T>(object value, ref T[] target) { target = global::Keysight.XFramework.Common.ArrayCopy.ToArray(value, target); }
        public WLANMeasUtilities() { }
    }
    public partial class WLANNameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString RadioStd { get; set; } = "RadioStd";
        public WLANNameStrings() { }
    }
    public partial class WlanRsMeasurement
    {
        /// <summary>The WLAN measurement's parameter names (plain stand-in: each name holds its own key).</summary>
        public static class Key
        {
            public static string WLANRadioStd { get; } = "WLANRadioStd";
        }
        public WlanRsMeasurement() { }
    }
    public enum WlanRuArrangementIndex
    {
        Index0 = 0,
    }
    public enum WLANType
    {
        WLAN = 0,
        Wlan80211abgjp = 1,
        Wlan80211ac = 2,
        Wlan80211af = 3,
        Wlan80211ah = 4,
        Wlan80211ax = 5,
        Wlan80211n = 6,
    }
    public enum XAxisScale
    {
        Lin = 0,
        Log = 1,
    }
    public partial class XBusyIndicator : global::System.IDisposable
    {
        public virtual void Dispose() { }
        public virtual void Close() { }
        public virtual void Show(object view, global::Keysight.XFramework.Presentation.IDialogService dialogService, global::System.Action action) => action?.Invoke();
        public XBusyIndicator() { }
    }
    public enum XFamilyMarket
    {
        InternalGenerator = 0,
    }
    public partial class XGestureAbortControlManager
    {
        public XGestureAbortControlManager() { }
    }
    public partial class XGestureEventManager
    {
        public XGestureEventManager(object p0, global::Keysight.XFramework.Presentation.IGestureCallback p1) { }
        public virtual void SubscribeToAll() { }
        public virtual bool IsPanHandled { get; set; }
        public virtual bool IsPinchHandled { get; set; }
        public XGestureEventManager() { }
    }
    public partial class XGestureRoutedEvents
    {
        public static readonly global::System.Windows.DependencyProperty LongPressProperty = global::System.Windows.DependencyProperty.RegisterAttached("LongPress", typeof(object), typeof(XGestureRoutedEvents));
        public static object GetLongPress(global::System.Windows.DependencyObject element) => (object)element.GetValue(LongPressProperty);
        public static void SetLongPress(global::System.Windows.DependencyObject element, object value) => element.SetValue(LongPressProperty, value);
        public static readonly global::System.Windows.DependencyProperty PanProperty = global::System.Windows.DependencyProperty.RegisterAttached("Pan", typeof(object), typeof(XGestureRoutedEvents));
        public static object GetPan(global::System.Windows.DependencyObject element) => (object)element.GetValue(PanProperty);
        public static void SetPan(global::System.Windows.DependencyObject element, object value) => element.SetValue(PanProperty, value);
        public static readonly global::System.Windows.DependencyProperty SingleTapProperty = global::System.Windows.DependencyProperty.RegisterAttached("SingleTap", typeof(object), typeof(XGestureRoutedEvents));
        public static object GetSingleTap(global::System.Windows.DependencyObject element) => (object)element.GetValue(SingleTapProperty);
        public static void SetSingleTap(global::System.Windows.DependencyObject element, object value) => element.SetValue(SingleTapProperty, value);
        public static readonly global::System.Windows.DependencyProperty StartingProperty = global::System.Windows.DependencyProperty.RegisterAttached("Starting", typeof(object), typeof(XGestureRoutedEvents));
        public static object GetStarting(global::System.Windows.DependencyObject element) => (object)element.GetValue(StartingProperty);
        public static void SetStarting(global::System.Windows.DependencyObject element, object value) => element.SetValue(StartingProperty, value);
        public static global::System.Windows.RoutedEvent PreviewSingleTapEvent { get; set; }
        public XGestureRoutedEvents() { }
    }
    public partial class XMessageBox
    {
        protected virtual void Activated(object view) { }
        public virtual void AutoClose(global::Keysight.XFramework.Presentation.DialogCloseRequestSource source) { }
        public virtual void ModalResult(global::Keysight.XFramework.Presentation.DialogButtons result) { }
        public virtual global::System.Action CloseAction { get; set; }
        public virtual void Dispose() { }
        public virtual dynamic Buttons { get; set; }
        public virtual dynamic Close { get; set; }
        public virtual bool CloseOnEscape { get; set; }
        public virtual dynamic DialogHost { get; set; }
        public virtual dynamic Icon { get; set; }
        public virtual bool IsModal { get; set; }
        public virtual bool IsOpen { get; set; }
        public virtual string Message { get; set; }
        public virtual dynamic Placement { get; set; }
        public virtual dynamic Result { get; set; }
        public virtual dynamic Style { get; set; }
        public virtual bool TakeFocus { get; set; }
        public virtual string Title { get; set; }
        public virtual bool TitleVisible { get; set; }
        public virtual int WorkComplete { get; set; }
        public XMessageBox() { }
    }
    public enum XReferencePos
    {
        Center = 0,
        Left = 1,
        Right = 2,
    }
    public enum XRefPositionIQ
    {
        Center = 0,
        CENTER = 1,
        Left = 2,
        LEFT = 3,
        LeftEdge = 4,
        Right = 5,
        RIGHT = 6,
        RightEdge = 7,
        StartStop = 8,
    }
    public partial class XSA_Presentation
    {
        public XSA_Presentation() { }
        public partial class SA
        {
            public SA() { }
            public partial class View
            {
                public View() { }
                public partial class Common
                {
                    public Common() { }
                    public partial class DialogTablePageViewModel : global::Keysight.XFramework.Presentation.DialogTablePageViewModel
                    {
                        public DialogTablePageViewModel(global::Agilent.SA.Vsa.IViewDataEx viewData, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
                        public DialogTablePageViewModel() { }
                    }
                    public partial class DialogViewModelEx : global::Keysight.XFramework.Presentation.DialogViewModelEx
                    {
                        public DialogViewModelEx(global::Agilent.SA.Vsa.IViewDataEx viewData, global::Keysight.XFramework.Presentation.IViewModel parent, global::Keysight.XFramework.Common.Locator viewLocator, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext) { }
                        public DialogViewModelEx() { }
                    }
                }
            }
        }
    }
    public enum XScaleRefPosEnum
    {
        LEFT = 0,
        RIGHT = 1,
    }
    public partial class XYList
    {
        public XYList(double p0) { }
        public virtual dynamic this[int i] { get => default; set { } }
        public virtual void Add(global::Keysight.XFramework.Presentation.XYPair p0) { }
        public virtual int Length { get; set; }
        public XYList() { }
    }
    public partial class XYPair
    {
        public virtual double X { get; set; }
        public virtual double Y { get; set; }
        public XYPair() { }
        public partial class SortByX
        {
            public SortByX() { }
        }
    }
    public enum YAxisScaleType
    {
        IQ = 0,
        Lin = 1,
        Linear = 2,
        Log = 3,
        LogDb = 4,
        LogYAxis = 5,
        None = 6,
    }
    public enum YesNoType
    {
        No = 0,
        Yes = 1,
    }
    public partial class YReferencePos
    {
        public YReferencePos() { }
    }
    public enum YRefPositionEnum
    {
        Bottom = 0,
        Center = 1,
        LowerRef = 2,
        Top = 3,
        UpperRef = 4,
    }
    public enum YRefPositionIQ
    {
        Bottom = 0,
        Center = 1,
        Top = 2,
    }
    public enum YRefTarget
    {
        Trace2 = 0,
    }
    public partial class YSideAnnotGenerator
    {
        public virtual global::System.Func<int, double> GetYAnnotFunc { get; set; }
        public virtual global::Agilent.SA.Graph.UnitConversion UnitConversion { get; set; }
        public YSideAnnotGenerator() { }
    }
    public partial class YUnitType
    {
        public YUnitType() { }
    }
}
