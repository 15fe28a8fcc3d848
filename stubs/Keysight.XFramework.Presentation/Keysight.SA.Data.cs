// <stubgen> Plain stand-in for the host's namespace Keysight.SA.Data, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.SA.Data
{
    public partial class AclrEnum
    {
        public AclrEnum() { }
        public enum MeasurementMethod
        {
            Cdma2000 = 0,
            ChannelPower = 1,
            ClearWrite = 2,
            Fast = 3,
            FastAclr = 4,
            FastPower = 5,
            FilteredIBW = 6,
            FPOW = 7,
            GSM = 8,
            IntegrationBW = 9,
            MinHold = 10,
            Preset = 11,
            Rbw = 12,
            RBW = 13,
            Standard = 14,
        }
    }
    public partial class ADemodResults
    {
        public virtual dynamic Metrics { get; set; }
        public ADemodResults() { }
    }
    public partial class AdvEVMSetupDialogData
    {
        public const string AdvancedDemodSetupActionKey = "AdvancedDemodSetup";
        public const string AdvancedSyncSetupActionKey = "AdvancedSyncSetup";
        public const string EMTCSetupActionKey = "EMTCSetup";
        public const string TxAntennaActionKey = "TxAntenna";
    }
    public enum AntennaAmplitudeUnit
    {
        A = 0,
        Amps = 1,
        AmpsPerMHz = 2,
        Current_dBuVperMeter = 3,
        dB = 4,
        DbAmps = 5,
        DbAmpsPerMHz = 6,
        dBG = 7,
        dBm = 8,
        Dbm = 9,
        dBmA = 10,
        dBmAPerM = 11,
        DbmAPerM = 12,
        DbmAPerMPerMHz = 13,
        dBmV = 14,
        Dbmv = 15,
        DbmVPerAntFactor = 16,
        DbmVPerAntFactorPerMHz = 17,
        dBmVPerM = 18,
        DbmvPerMHz = 19,
        DbPerAntFactor = 20,
        DbPerAntFactorPerMHz = 21,
        dBpW = 22,
        Dbpw = 23,
        dBT = 24,
        dBu = 25,
        dBuAPerm = 26,
        dBuApm = 27,
        Dbuv = 28,
        dBuVPerm = 29,
        DbuvPerMHz = 30,
        dBuW = 31,
        DbVoltsPerM = 32,
        DbVoltsPerMInDbPerMHz = 33,
        dBµA = 34,
        dBµT = 35,
        dBµV = 36,
        dBµW = 37,
        DegreesC = 38,
        DegreesCPerMHz = 39,
        DegreesF = 40,
        DegreesFPerMHz = 41,
        Kelvins = 42,
        KelvinsPerMHz = 43,
        LinearAmperePerMeter = 44,
        Log = 45,
        Meter = 46,
        NanoVoltsPerM = 47,
        NanoVoltsPerMPerMHz = 48,
        None = 49,
        RfEnvelope = 50,
        UVoltsPerAntFactor = 51,
        UVoltsPerAntFactorPerMHz = 52,
        V = 53,
        Volt = 54,
        VoltFromCompensationConnector = 55,
        Volts = 56,
        VoltsPerM = 57,
        VoltsPerMHz = 58,
        VoltsPerMPerMHz = 59,
        W = 60,
        Watts = 61,
    }
    public partial class ArraySegmentEx<T0>
    {
        public virtual object this[int i] { get => default; set { } }
        public virtual dynamic Length { get; set; }
        public ArraySegmentEx() { }
    }
    public partial class AttenuationUtils
    {
        public static void AdjustAttenForMinClip() { }
        public AttenuationUtils() { }
    }
    public partial class BluetoothArgs
    {
        public static string AcquistionTimeTag { get; } = "AcquistionTimeTag";
        public static string SweepNumberTag { get; } = "SweepNumberTag";
        public static string SweepTimeTag { get; } = "SweepTimeTag";
    }
    public partial class BluetoothReserveConstants
    {
        public static string BtMeasMethodParameterTag { get; } = "BtMeasMethodParameterTag";
    }
    public partial class CellViewValue
    {
        public CellViewValue() { }
    }
    public partial class ConversionUtils
    {
        public static dynamic ConvertBackYScaleValue(double yValue, global::Agilent.SA.Types.ScaleType p1, global::Keysight.SA.Data.IImpedanceParameter impedance) => default;
        public static dynamic ConvertIndexNumberToColumnName(int index) => default;
        public static dynamic ConvertYScaleValue(dynamic thresholdLineAmplitude, global::Agilent.SA.Types.ScaleType yScaleType, dynamic impedance) => default;
        public ConversionUtils() { }
    }
    public partial class DataObjectSaveRecallType
    {
        public const int None = 0;
    }
    public partial class DataSourceSoapp
    {
        public static implicit operator global::Keysight.SA.Data.DataSourceSoapp(int value) => default;
        public static global::Keysight.SA.Data.DataSourceSoapp Measurement { get; set; }
        public DataSourceSoapp() { }
    }
    public partial class DDemodMeasUtils
    {
        public static int GetBitsPerSymbol(dynamic data) => default;
        public static float[] GetConstlnNormalizedIqPoints(dynamic data, dynamic ideal) => new float[0];
        public static string[] GetContlnStatesAnnotations(dynamic data) => new string[0];
        public static dynamic GetNumberOfState(dynamic data) => default;
        public static bool IsApskFormat(dynamic data) => default;
        public static bool IsAskFormat(dynamic data) => default;
        public static bool IsChannelFreqResponse(dynamic resultIndex) => default;
        public static bool IsCosineMeasFilter(global::Agilent.SA.Measurements.DDemod.MeasFilterType p0) => default;
        public static bool IsCosineRefFilter(global::Agilent.SA.Measurements.DDemod.RefFilterType p0) => default;
        public static bool IsCpmFmFormat(dynamic data) => default;
        public static bool IsEqImpulseResponse(dynamic resultIndex) => default;
        public static bool IsFskFormat(dynamic data) => default;
        public static bool IsGaussianMeasFilter(global::Agilent.SA.Measurements.DDemod.MeasFilterType p0) => default;
        public static bool IsGaussianRefFilter(global::Agilent.SA.Measurements.DDemod.RefFilterType p0) => default;
        public static bool IsIqModulation(dynamic data) => default;
        public static bool IsOffsetQpskFormat(dynamic data) => default;
        public static bool IsOnlyBinaryInString(string binString) => default;
        public static bool IsOnlyHexInString(string hexString) => default;
        public static bool IsPhaseError(dynamic resultIndex) => default;
        public static bool IsShapedOqpskFormat(dynamic data) => default;
        public DDemodMeasUtils() { }
    }
    public enum DeltaMarkerScale
    {
        dB = 0,
        dBPerDecade = 1,
        dBPerOctave = 2,
        Decade = 3,
        Decades = 4,
        Frequency = 5,
        Hz = 6,
        Octave = 7,
        Octaves = 8,
    }
    public partial class DemodMeasUtil
    {
        /// <summary>The W-CDMA demod helpers (plain stand-in: the enhanced licence is not held).</summary>
        public static class WcdmaCommonUtil
        {
            public static bool CheckWcdmaEnhancedLicense(object type) => false;
            public static string GetChannelConfigString(int symbolRate, int codeNumber, object iqPhase, bool isBase) => default;
        }
        public DemodMeasUtil() { }
    }
    public enum DetectorMetricState
    {
        Normal = 0,
        PeakPlus = 1,
        PkToPk = 2,
        Rms = 3,
        RmsOnly = 4,
        RmsRatio = 5,
    }
    public enum DistortionDisplay
    {
        dB = 0,
        DistortionDb = 1,
        DistortionPercent = 2,
    }
    /// <summary>The engine's buffer of doubles: as many as it is made for, each 0 until set.</summary>
    public partial class DoubleArray
    {
        private double[] _values = new double[0];
        public DoubleArray(object numPoints) { _values = new double[global::System.Convert.ToInt32(numPoints)]; }
        public virtual double this[int i] { get => _values[i]; set => _values[i] = value; }
        public virtual void Dispose() { }
        public virtual int Length { get => _values.Length; set => global::System.Array.Resize(ref _values, value); }
        public DoubleArray() { }
    }
    public partial class EmtcTypesUtil
    {
        /// <summary>The eMTC parameter names (plain stand-in: each name holds its own key).</summary>
        public static class ParamNamesLite
        {
            public static string SelectedMpdcchSet0RbAllocIndex { get; } = "SelectedMpdcchSet0RbAllocIndex";
            public static string SelectedMpdcchSet0RbPairsNum { get; } = "SelectedMpdcchSet0RbPairsNum";
            public static string SelectedMpdcchSet1RbAllocIndex { get; } = "SelectedMpdcchSet1RbAllocIndex";
            public static string SelectedMpdcchSet1RbPairsNum { get; } = "SelectedMpdcchSet1RbPairsNum";
        }
        public EmtcTypesUtil() { }
    }
    public partial class EnumCellViewValue : global::Keysight.SA.Data.CellViewValue
    {
        public EnumCellViewValue() { }
    }
    public partial class EnumLabelProvider : global::Agilent.SA.Application.ResourceCatalog.LabelProvider
    {
    }
    public enum FftIfGainUI
    {
        Auto = 0,
        Autorange = 1,
        High = 2,
        HighGain = 3,
        Low = 4,
        LowGain = 5,
    }
    public partial class FpowRbwMode
    {
        public static global::Keysight.SA.Data.FpowRbwMode Sweep { get; set; }
        public FpowRbwMode() { }
    }
    public enum FrequencyUnit
    {
        Carrier = 0,
        Hz = 1,
    }
    public enum GateInfoType
    {
        GateStart = 0,
        GateStop = 1,
        None = 2,
    }
    public partial class GestureUndoRedoInfo
    {
        public GestureUndoRedoInfo(string p0, global::System.Func<dynamic> p1) { }
        public virtual dynamic ItemName { get; set; }
        public virtual global::System.Func<string> LabelFunc { get; set; }
        public GestureUndoRedoInfo() { }
    }
    public enum HertzPpm
    {
        Hertz = 0,
        Ppm = 1,
    }
    public partial interface IAcpResultsHolder
    {
        dynamic CarrierResults { get; }
        dynamic InnerOffsetResults { get; }
        bool IsDataReady { get; }
        dynamic OffsetResults { get; }
        dynamic ReferenceResults { get; }
    }
    public partial interface ICommonMarkerDataHandler
    {
        dynamic GetMarkerAbsYPosition(int index);
    }
    public partial interface IEnumValue
    {
    }
    public partial interface IGpsaEngineSource
    {
    }
    public partial interface IGpsaMarkerHandler
    {
        void UpdateMarkerTable();
    }
    public partial class ImmediateAction
    {
        public virtual dynamic CallbackDelegate { get; set; }
        public virtual bool Enabled { get; set; }
        public ImmediateAction() { }
    }
    public partial interface ISpectrum
    {
        bool IsFreqDomain { get; }
    }
    public partial interface ITouchableHorzLineHandler
    {
    }
    public partial interface ITouchableLineHandler
    {
    }
    public partial interface IUndoRedoManager
    {
        event global::System.EventHandler UndoRedoListsChanged;
        void TransactChange(dynamic startName, global::System.Func<dynamic> labelFunc, global::System.Action changeAction, bool p3);
        void TransactChange(global::System.Func<string> transactionNameFunc, global::System.Action p1);
        void TransactChange(dynamic p0, global::System.Action traceTypeCallback);
        void TransactChange(dynamic itemName, global::System.Func<dynamic> labelFunc, global::System.Action changeAction);
    }
    public partial class LocalBoolValueEx
    {
        public LocalBoolValueEx() { }
    }
    public enum LowHigh
    {
        High = 0,
        Low = 1,
    }
    public partial class LteProxy
    {
        public LteProxy() { }
        public partial class Params
        {
            public Params() { }
        }
    }
    public partial class LteUiNames
    {
        public static global::Keysight.XFramework.Common.ResourceString Aperture { get; set; } = "Aperture";
        public static global::Keysight.XFramework.Common.ResourceString DemodFreqUnit { get; set; } = "DemodFreqUnit";
        public static global::Keysight.XFramework.Common.ResourceString DemodShow2DAvgLine { get; set; } = "DemodShow2DAvgLine";
        public static global::Keysight.XFramework.Common.ResourceString DemodStateShape { get; set; } = "DemodStateShape";
        public static global::Keysight.XFramework.Common.ResourceString DemodStateSize { get; set; } = "DemodStateSize";
        public static global::Keysight.XFramework.Common.ResourceString DemodSymbolShape { get; set; } = "DemodSymbolShape";
        public static global::Keysight.XFramework.Common.ResourceString DemodTblFormat { get; set; } = "DemodTblFormat";
        public static global::Keysight.XFramework.Common.ResourceString DemodTimeUnit { get; set; } = "DemodTimeUnit";
        public static global::Keysight.XFramework.Common.ResourceString ObwPower { get; set; } = "ObwPower";
        public static global::Keysight.XFramework.Common.ResourceString PhsOffset { get; set; } = "PhsOffset";
        public static global::Keysight.XFramework.Common.ResourceString UnwrapRef { get; set; } = "UnwrapRef";
        public static global::Keysight.XFramework.Common.ResourceString VectXCtr { get; set; } = "VectXCtr";
        public static global::Keysight.XFramework.Common.ResourceString XEyeLength { get; set; } = "XEyeLength";
        public static global::Keysight.XFramework.Common.ResourceString XRefPos { get; set; } = "XRefPos";
        public static global::Keysight.XFramework.Common.ResourceString XRefValue { get; set; } = "XRefValue";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XWidth { get; set; } = "XWidth";
        public static global::Keysight.XFramework.Common.ResourceString YLogRatio { get; set; } = "YLogRatio";
        public static global::Keysight.XFramework.Common.ResourceString YPerDiv { get; set; } = "YPerDiv";
        public static global::Keysight.XFramework.Common.ResourceString YRefLevel { get; set; } = "YRefLevel";
        public static global::Keysight.XFramework.Common.ResourceString YRefPosEnum { get; set; } = "YRefPosEnum";
        public static global::Keysight.XFramework.Common.ResourceString YRefTrackRange { get; set; } = "YRefTrackRange";
        public static global::Keysight.XFramework.Common.ResourceString YRefVisible { get; set; } = "YRefVisible";
        public static global::Keysight.XFramework.Common.ResourceString YUnit { get; set; } = "YUnit";
        public LteUiNames() { }
    }
    public partial class MarkerDataHandlerBase
    {
        public virtual int GetMarkerTrace(int index) => default;
        public MarkerDataHandlerBase() { }
    }
    public partial class MarkerDisplayAdapter
    {
        public static string FormatCountResult(dynamic value) => default;
        public MarkerDisplayAdapter() { }
    }
    public enum MarkerRmsNoiseType
    {
        Amplitude = 0,
        dBc = 1,
        Degrees = 2,
        I = 3,
        Phase = 4,
        Q = 5,
        Radians = 6,
        Seconds = 7,
    }
    public enum MeasMethod
    {
        AboveThresholdLevel = 0,
        AutoBurstPowerSearch = 1,
        BurstWidth = 2,
        ByFreq = 3,
        Multi = 4,
        MultipleOffset = 5,
        Pvt = 6,
        Single = 7,
        SingleOffset = 8,
        SingleOffsets = 9,
        SptsWidth = 10,
        Swept = 11,
        ThresholdLevel = 12,
    }
    public partial class MEqualizerModeType
    {
        public MEqualizerModeType() { }
    }
    public enum ModAverage
    {
        AvgPower = 0,
        LogAvgVideoDb = 1,
    }
    public enum MultiOffsetFreqencyList
    {
        StandardList = 0,
        ShortList = 1,
        CustomList = 2,
        LimitedCustomList = 3,
        UserDefinedOffset = 4,
        Forget1 = 5,
    }
    public partial class NameStringAcp
    {
        public static global::Keysight.XFramework.Common.ResourceString AcpAlphaArray { get; set; } = "AcpAlphaArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpBwArray { get; set; } = "AcpBwArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpLimitsArray { get; set; } = "AcpLimitsArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpLimitsOnArray { get; set; } = "AcpLimitsOnArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpOffsetArray { get; set; } = "AcpOffsetArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpOffsetRrc { get; set; } = "AcpOffsetRrc";
        public static global::Keysight.XFramework.Common.ResourceString AcpOffsetRrcArray { get; set; } = "AcpOffsetRrcArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpOnArray { get; set; } = "AcpOnArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefAlpha { get; set; } = "AcpRefAlpha";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefAlphaArray { get; set; } = "AcpRefAlphaArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefBw { get; set; } = "AcpRefBw";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefBwArray { get; set; } = "AcpRefBwArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefOffset { get; set; } = "AcpRefOffset";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefOffsetArray { get; set; } = "AcpRefOffsetArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefRrc { get; set; } = "AcpRefRrc";
        public static global::Keysight.XFramework.Common.ResourceString AcpRefRrcArray { get; set; } = "AcpRefRrcArray";
        public static global::Keysight.XFramework.Common.ResourceString AcpVisible { get; set; } = "AcpVisible";
        public static global::Keysight.XFramework.Common.ResourceString AcpVisibleArray { get; set; } = "AcpVisibleArray";
        public NameStringAcp() { }
    }
    public partial class NameStringMeas
    {
        public static global::Keysight.XFramework.Common.ResourceString AverageFast { get; set; } = "AverageFast";
        public static global::Keysight.XFramework.Common.ResourceString AverageUpdate { get; set; } = "AverageUpdate";
        public static global::Keysight.XFramework.Common.ResourceString AverageUpdateIsCnt { get; set; } = "AverageUpdateIsCnt";
        public static global::Keysight.XFramework.Common.ResourceString DisplayLayout { get; set; } = "DisplayLayout";
        public static global::Keysight.XFramework.Common.ResourceString ObwThreshold { get; set; } = "ObwThreshold";
        public static global::Keysight.XFramework.Common.ResourceString ObwThresholdArray { get; set; } = "ObwThresholdArray";
        public static global::Keysight.XFramework.Common.ResourceString ObwThresholdOn { get; set; } = "ObwThresholdOn";
        public static global::Keysight.XFramework.Common.ResourceString ObwThresholdOnArray { get; set; } = "ObwThresholdOnArray";
        public static global::Keysight.XFramework.Common.ResourceString ObwVisible { get; set; } = "ObwVisible";
        public static global::Keysight.XFramework.Common.ResourceString ObwVisibleArray { get; set; } = "ObwVisibleArray";
        public static global::Keysight.XFramework.Common.ResourceString XCenterFreq { get; set; } = "XCenterFreq";
        public NameStringMeas() { }
    }
    public partial class NameStringTrace
    {
        public static string Aperture { get; set; } = "Aperture";
        public static global::Keysight.XFramework.Common.ResourceString DataName { get; set; } = "DataName";
        public static string DemodFreqUnit { get; set; } = "DemodFreqUnit";
        public static string DemodShow2DAvgLine { get; set; } = "DemodShow2DAvgLine";
        public static string DemodStateShape { get; set; } = "DemodStateShape";
        public static string DemodStateSize { get; set; } = "DemodStateSize";
        public static string DemodSymbolShape { get; set; } = "DemodSymbolShape";
        public static string DemodTblFormat { get; set; } = "DemodTblFormat";
        public static string DemodTimeUnit { get; set; } = "DemodTimeUnit";
        public static global::Keysight.XFramework.Common.ResourceString ObwPower { get; set; } = "ObwPower";
        public static string PhsOffset { get; set; } = "PhsOffset";
        public static global::Keysight.XFramework.Common.ResourceString TraceArray { get; set; } = "TraceArray";
        public static string UnwrapRef { get; set; } = "UnwrapRef";
        public static global::Keysight.XFramework.Common.ResourceString VectXCtr { get; set; } = "VectXCtr";
        public static string XEyeLength { get; set; } = "XEyeLength";
        public static global::Keysight.XFramework.Common.ResourceString XRefPos { get; set; } = "XRefPos";
        public static global::Keysight.XFramework.Common.ResourceString XRefValue { get; set; } = "XRefValue";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XWidth { get; set; } = "XWidth";
        public static global::Keysight.XFramework.Common.ResourceString YAutoScale { get; set; } = "YAutoScale";
        public static global::Keysight.XFramework.Common.ResourceString YCoordinate { get; set; } = "YCoordinate";
        public static global::Keysight.XFramework.Common.ResourceString YLogRatio { get; set; } = "YLogRatio";
        public static global::Keysight.XFramework.Common.ResourceString YPerDiv { get; set; } = "YPerDiv";
        public static global::Keysight.XFramework.Common.ResourceString YRefLevel { get; set; } = "YRefLevel";
        public static global::Keysight.XFramework.Common.ResourceString YRefPosEnum { get; set; } = "YRefPosEnum";
        public static global::Keysight.XFramework.Common.ResourceString YRefTrackRange { get; set; } = "YRefTrackRange";
        public static global::Keysight.XFramework.Common.ResourceString YRefVisible { get; set; } = "YRefVisible";
        public static global::Keysight.XFramework.Common.ResourceString YUnit { get; set; } = "YUnit";
        public NameStringTrace() { }
    }
    public partial class NameStringTraces
    {
        public static string ActiveTrace { get; set; } = "ActiveTrace";
        public static global::Keysight.XFramework.Common.ResourceString ActiveTraceShadowAcpTabView { get; set; } = "ActiveTraceShadowAcpTabView";
        public static global::Keysight.XFramework.Common.ResourceString ActiveTraceShadowObwTabView { get; set; } = "ActiveTraceShadowObwTabView";
        public static global::Keysight.XFramework.Common.ResourceString DisplayAllLines { get; set; } = "DisplayAllLines";
        public NameStringTraces() { }
    }
    public partial class NativeSingleListValue
    {
        private float[] _values = new float[0];
        /// <summary>The values it is made with (none: no result yet), from offset 0 of its buffer.</summary>
        public NativeSingleListValue(float[] values) { _values = values ?? new float[0]; }
        public virtual dynamic HookBuffer { get => _values; set => _values = (float[])value; }
        public virtual dynamic HookOffset { get => 0; set { } }
        public virtual int Length { get => _values.Length; set => global::System.Array.Resize(ref _values, value); }
        public NativeSingleListValue() { }
    }
    public enum NFTraceDataType
    {
        G = 0,
        Gain = 1,
        NF = 2,
        Nfac = 3,
        NFAC = 4,
        Nfig = 5,
        NfigColdPowerRatio = 6,
        NfigFactorRatio = 7,
        NfigGainLogRatio = 8,
        NfigHotPowerRatio = 9,
        NfigLogRatio = 10,
        NfigTEffRatio = 11,
        NfigYFactorRatio = 12,
        NoiseFactor = 13,
        NoiseFigure = 14,
        None = 15,
        PCold = 16,
        PCOLD = 17,
        Phor = 18,
        PHot = 19,
        PHOT = 20,
        Polf = 21,
        Teff = 22,
        TEff = 23,
        TEffective = 24,
        Temperature = 25,
        TNF = 26,
        Y_FACTOR = 27,
        Yfac = 28,
        YFAC = 29,
        YFactor = 30,
    }
    public partial class NoiseFigureAmptUtil
    {
        public static global::Keysight.SA.Data.IDoubleParameter GetCurrentMeterViewScalePerDivParameter(global::Agilent.SA.InstInterfaces.IDataDictionary data) => default;
        public static global::Keysight.SA.Data.IDoubleParameter GetCurrentMeterViewYRefValueParameter(global::Agilent.SA.InstInterfaces.IDataDictionary data) => default;
        public NoiseFigureAmptUtil() { }
    }
    public partial class NoiseFigureFunctions
    {
        public static dynamic AllTracesOn(dynamic data) => default;
        public static void ClearTable(dynamic data, global::Keysight.SA.Data.IListParameter selectedUserFreqList) { }
        public static void FillFreqListFromStartStop(dynamic data, double startFreq, double stopFreq, int points) { }
        public static dynamic GetCurrentFixedFrequency(dynamic data) => default;
        public static dynamic GetCurrentIFFixedFreq(dynamic data) => ((global::Agilent.SA.InstInterfaces.IDataDictionary)data).SafeGet<global::Keysight.SA.Data.IFrequencyParameter>("IFFixedFreqDownConv");
        public static dynamic GetCurrentLOFixedFreq(dynamic data) => ((global::Agilent.SA.InstInterfaces.IDataDictionary)data).SafeGet<global::Keysight.SA.Data.IFrequencyParameter>("LOFixedFreqDownConv");
        public static dynamic GetIFStartFrequency(dynamic data) => default;
        public static dynamic GetIFStopFrequency(dynamic data) => default;
        public static dynamic GetLOStartFrequency(dynamic data) => default;
        public static dynamic GetLOStopFrequency(dynamic data) => default;
        public static dynamic GetRFFixedFrequency(dynamic data) => default;
        public static dynamic GetRFStartFrequency(dynamic data) => default;
        public static dynamic GetRFStopFrequency(dynamic data) => default;
        public static global::Keysight.SA.Data.IListParameter GetSelectedUserFreqList(dynamic data) => default;
        public static global::Keysight.SA.Data.IFrequencyParameter GetSweptModeStartFreq(dynamic data) => default;
        public static global::Keysight.SA.Data.IFrequencyParameter GetSweptModeStopFreq(dynamic data) => default;
        public static dynamic GetSysDownconvSideband(dynamic data) => ((global::Agilent.SA.InstInterfaces.IDataDictionary)data).SafeGet<global::Keysight.SA.Data.IEnumParameter>("SystDownConvSideband");
        public static dynamic GetUnitsFromDataType(global::Keysight.SA.Data.NFTraceDataType resultType) => default;
        public static bool IsNfa(dynamic data) => default;
        public NoiseFigureFunctions() { }
    }
    public partial class NoiseFigureMarkerDataHandler
    {
        public virtual dynamic GetMarkerAbsYPosition(int index, int p1) => default;
        public virtual dynamic GetTraceValues(int p0, int traceIndex) => default;
        public NoiseFigureMarkerDataHandler() { }
    }
    public enum NoiseSourceEnumType
    {
        NoiseSourceNormal = 0,
        NoiseSourceSNS = 1,
    }
    public enum NonContiguousRegion
    {
        Inner = 0,
        Outer = 1,
    }
    public partial class NrArgs
    {
        public static string SweepPointsTag { get; } = "SweepPointsTag";
    }
    public partial class OfdmModulationType
    {
        public static implicit operator int(global::Keysight.SA.Data.OfdmModulationType value) => default;
        public static global::Keysight.SA.Data.OfdmModulationType None { get; set; }
        public OfdmModulationType() { }
    }
    public enum OfdmResourceType
    {
        BoostLevelMapping = 0,
        CellIdModPayload = 1,
        DataPayload = 2,
        ModulationEvmMapping = 3,
        Pilot = 4,
        UnmodulatedCarr = 5,
    }
    public enum OnOffHighAuto
    {
        Auto = 0,
        High = 1,
        Off = 2,
    }
    public enum OnOffValue
    {
        Off = 0,
        On = 1,
        ON = 1,
    }
    public enum PeakSearchCriteria
    {
        Amplitude = 0,
        Freq = 1,
        Sorted = 2,
    }
    public enum PowerSpectralDensityUnit
    {
        DbmPerHz = 0,
        dBmPerMHz = 1,
        DbmPerMhz = 2,
        DbmPerMHz = 3,
        PerHz = 4,
        PerMegaHertz = 5,
        PowerSpectralDensityUnit_PerHz = 6,
        WattsPerMHz = 7,
        WPerMHz = 8,
    }
    public partial class PreselectorCenterUndoRedoItem
    {
        public PreselectorCenterUndoRedoItem(object adjustParameter, object preselCenter, global::System.Func<dynamic> p2, global::System.Action preselectorCenterCallBack) { }
        public PreselectorCenterUndoRedoItem() { }
    }
    public partial class PropertyNames
    {
        public static global::Keysight.XFramework.Common.ResourceString AcqsPerTrigger { get; set; } = "AcqsPerTrigger";
        public static global::Keysight.XFramework.Common.ResourceString AutoDensityLevels { get; set; } = "AutoDensityLevels";
        public static global::Keysight.XFramework.Common.ResourceString AverageHoldTraceNote { get; set; } = "AverageHoldTraceNote";
        public static global::Keysight.XFramework.Common.ResourceString CaptureTime { get; set; } = "CaptureTime";
        public static global::Keysight.XFramework.Common.ResourceString CenterFrequency { get; set; } = "CenterFrequency";
        public static global::Keysight.XFramework.Common.ResourceString CoupleTrigToNumTraces { get; set; } = "CoupleTrigToNumTraces";
        public static global::Keysight.XFramework.Common.ResourceString FmtSetup { get; set; } = "FmtSetup";
        public static global::Keysight.XFramework.Common.ResourceString FullSpan { get; set; } = "FullSpan";
        public static global::Keysight.XFramework.Common.ResourceString GateFrameSyncHoldoff { get; set; } = "GateFrameSyncHoldoff";
        public static global::Keysight.XFramework.Common.ResourceString GateFrameSyncHoldoffState { get; set; } = "GateFrameSyncHoldoffState";
        public static global::Keysight.XFramework.Common.ResourceString GateSource { get; set; } = "GateSource";
        public static global::Keysight.XFramework.Common.ResourceString HistogramBottomHuePosition { get; set; } = "HistogramBottomHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString HistogramHuePosition { get; set; } = "HistogramHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString HistogramWeight { get; set; } = "HistogramWeight";
        public static global::Keysight.XFramework.Common.ResourceString LevelTrigger { get; set; } = "LevelTrigger";
        public static global::Keysight.XFramework.Common.ResourceString MaxCaptureTraces { get; set; } = "MaxCaptureTraces";
        public static global::Keysight.XFramework.Common.ResourceString MaxPersistence { get; set; } = "MaxPersistence";
        public static global::Keysight.XFramework.Common.ResourceString Pause { get; set; } = "Pause";
        public static global::Keysight.XFramework.Common.ResourceString PeriodicRfBurstAbsoluteTrigLevel { get; set; } = "PeriodicRfBurstAbsoluteTrigLevel";
        public static global::Keysight.XFramework.Common.ResourceString PeriodicRfBurstTrigDelay { get; set; } = "PeriodicRfBurstTrigDelay";
        public static global::Keysight.XFramework.Common.ResourceString PeriodicRfBurstTrigSlope { get; set; } = "PeriodicRfBurstTrigSlope";
        public static global::Keysight.XFramework.Common.ResourceString Persistence { get; set; } = "Persistence";
        public static global::Keysight.XFramework.Common.ResourceString PowergramAutoAdjustHuePosition { get; set; } = "PowergramAutoAdjustHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString PowergramBottomHuePosition { get; set; } = "PowergramBottomHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString PowergramHue { get; set; } = "PowergramHue";
        public static global::Keysight.XFramework.Common.ResourceString PowergramRefHuePosition { get; set; } = "PowergramRefHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString PreselectorAdjust { get; set; } = "PreselectorAdjust";
        public static global::Keysight.XFramework.Common.ResourceString PreselectorCenter { get; set; } = "PreselectorCenter";
        public static global::Keysight.XFramework.Common.ResourceString Restart { get; set; } = "Restart";
        public static global::Keysight.XFramework.Common.ResourceString ResumeIO { get; set; } = "ResumeIO";
        public static global::Keysight.XFramework.Common.ResourceString RtsaColorPalette { get; set; } = "RtsaColorPalette";
        public static global::Keysight.XFramework.Common.ResourceString RtsaMaxRatio { get; set; } = "RtsaMaxRatio";
        public static global::Keysight.XFramework.Common.ResourceString RtsaRbwOnKeys1 { get; set; } = "RtsaRbwOnKeys1";
        public static global::Keysight.XFramework.Common.ResourceString RtsaRbwOnKeys2 { get; set; } = "RtsaRbwOnKeys2";
        public static global::Keysight.XFramework.Common.ResourceString RtsaRbwOnKeys3 { get; set; } = "RtsaRbwOnKeys3";
        public static global::Keysight.XFramework.Common.ResourceString RtsaRbwOnKeys4 { get; set; } = "RtsaRbwOnKeys4";
        public static global::Keysight.XFramework.Common.ResourceString RtsaRbwOnKeys5 { get; set; } = "RtsaRbwOnKeys5";
        public static global::Keysight.XFramework.Common.ResourceString RtsaRbwOnKeys6 { get; set; } = "RtsaRbwOnKeys6";
        public static global::Keysight.XFramework.Common.ResourceString Span { get; set; } = "Span";
        public static global::Keysight.XFramework.Common.ResourceString SpectrogramAutoAdjustHuePosition { get; set; } = "SpectrogramAutoAdjustHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString SpectrogramBottomHuePosition { get; set; } = "SpectrogramBottomHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString SpectrogramHue { get; set; } = "SpectrogramHue";
        public static global::Keysight.XFramework.Common.ResourceString SpectrogramRefHuePosition { get; set; } = "SpectrogramRefHuePosition";
        public static global::Keysight.XFramework.Common.ResourceString StartFrequency { get; set; } = "StartFrequency";
        public static global::Keysight.XFramework.Common.ResourceString StopFrequency { get; set; } = "StopFrequency";
        public static global::Keysight.XFramework.Common.ResourceString SweepMeasure { get; set; } = "SweepMeasure";
        public static global::Keysight.XFramework.Common.ResourceString SweepPoints { get; set; } = "SweepPoints";
        public static global::Keysight.XFramework.Common.ResourceString SweepTime { get; set; } = "SweepTime";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeAuto { get; set; } = "SweepTimeAuto";
        public static global::Keysight.XFramework.Common.ResourceString TriggerSource { get; set; } = "TriggerSource";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRef { get; set; } = "XScaleRef";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRefPos { get; set; } = "XScaleRefPos";
        public PropertyNames() { }
    }
    public enum RangePreset
    {
        CisprA = 0,
        CisprB = 1,
        CisprC = 2,
        CisprCD = 3,
        CisprD = 4,
        CisprE = 5,
        MILStd_10kHz = 6,
        MILStd_150kHz = 7,
        MILStd_1GHz = 8,
        MILStd_1kHz = 9,
        MILStd_30MHz = 10,
        MILStd_More1GHz = 11,
    }
    public enum RtsaBWType
    {
        Five = 0,
        Four = 1,
        One = 2,
        Six = 3,
        Three = 4,
        Two = 5,
    }
    public partial class RtsaColorPalette
    {
        public RtsaColorPalette() { }
    }
    public partial class RtsaFilterType
    {
        public RtsaFilterType() { }
    }
    public partial class SAListValue : global::Keysight.XFramework.Presentation.HookSAListValue
    {
        /// <summary>Where the values start in the hooked buffer.</summary>
        public virtual int HookOffset { get; set; }
        public virtual int Length { get; set; }
        public SAListValue() { }
    }
    public partial class SAListValue<T0> : global::Keysight.SA.Data.SAListValue
    {
        private T0[] _values = new T0[0];
        public SAListValue(float[] p0) { _values = global::System.Array.ConvertAll(p0, v => (T0)global::System.Convert.ChangeType(v, typeof(T0))); }
        public global::System.Collections.Generic.IEnumerator<dynamic> GetEnumerator() { foreach (var v in _values) yield return v; }
        /// <summary>The value held at the index; an index past the values held reads the default and keeps nothing (no result yet).</summary>
        public virtual dynamic this[int i] { get => i >= 0 && i < _values.Length ? _values[i] : default(T0); set { if (i >= 0 && i < _values.Length) _values[i] = (T0)value; } }
        public override int Length { get => _values.Length; set => global::System.Array.Resize(ref _values, value); }
        /// <summary>The array of the values it holds, from offset 0 (typed further in place: a trace reads them there).</summary>
        public virtual dynamic RefArray { get => _values; set => _values = (T0[])value; }
        public virtual dynamic RefArrayInnerOffset { get; set; } = 0;
        /// <summary>The buffer the values are hooked to: the values it holds (from HookOffset 0).</summary>
        public override global::System.Collections.IList HookBuffer { get => _values; set => _values = (T0[])value; }
        public SAListValue() { }
    }
    public partial class SASimonConstants
    {
        public static string SweepPointsAutoTag { get; } = "SweepPointsAutoTag";
    }
    public partial class SASimonParameters
    {
        public static string BTMODE_ACQ_TIME { get; } = "BTMODE_ACQ_TIME";
        public static string SWEEP_NUM { get; } = "SWEEP_NUM";
        public static string SWEEP_POINTS { get; } = "SWEEP_POINTS";
        public static string SWEEP_TIME { get; } = "SWEEP_TIME";
    }
    public partial class SaveRecallUndoRedoItem
    {
        public SaveRecallUndoRedoItem(object clearAndWrite, object clearAndWrite1, global::System.Action traceTypeCallback) { }
        public SaveRecallUndoRedoItem(string name, global::System.Func<string> label, global::System.Action restartMeasurement) { }
        public SaveRecallUndoRedoItem() { }
    }
    public partial class ScaleTypeEnumParam
    {
        public virtual dynamic Value { get; set; }
        public ScaleTypeEnumParam() { }
    }
    public enum ScanSequence
    {
        FinalSearch = 0,
        RemeasureType = 1,
        Scan = 2,
        ScanSearch = 3,
        ScanSearchMeasure = 4,
        Search = 5,
        SearchMeasure = 6,
        SeqUserController = 7,
    }
    public partial class SingleArray
    {
        public virtual object At(int i) => default;
        public SingleArray() { }
    }
    public partial class SoftpanelParameters
    {
        public static string FftPerSpan { get; } = "FftPerSpan";
        public static string RtsaRBWs { get; } = "RtsaRBWs";
        public static string RtsaRBWShape { get; } = "RtsaRBWShape";
    }
    public partial class SpectrumType
    {
        public SpectrumType() { }
    }
    public enum StateShape
    {
        Circle = 0,
        Cross = 1,
        None = 2,
        Square = 3,
        Triangle = 4,
    }
    public enum SymbolShape
    {
        Bars = 0,
        Dots = 1,
        None = 2,
    }
    public enum TableFormat
    {
        Binary = 0,
        Hex = 1,
    }
    public partial class TableViewParameterArrayColumn
    {
        protected virtual global::Keysight.SA.Data.CellViewValue CreateCellViewValue(int rowIndex) => default;
        public TableViewParameterArrayColumn() { }
        public new virtual dynamic LabelFunction { get; set; }
    }
    public enum TestLimitExceptionType
    {
        Adaptive = 0,
        Custom = 1,
        TalkNoListenCustom = 2,
        TalkNoListenFixed = 3,
    }
    public enum TimeFrequencyUnit
    {
        Frequency = 0,
        Hz = 1,
        s = 2,
        Second = 3,
    }
    public enum TimeUnit
    {
        Sec = 0,
        Sym = 1,
    }
    public partial class TraceSelectionAxisType
    {
        public TraceSelectionAxisType() { }
    }
    public partial class TraceWAll
    {
        public TraceWAll() { }
    }
    public partial class TraceWOAll
    {
        public TraceWOAll() { }
    }
    public partial class TransformedEnumParamValue<T0> : global::Keysight.SA.Data.TransformedParamValue<T0>
    {
        public TransformedEnumParamValue() { }
    }
    public partial class TransformedParamValue<T0>
    {
        public virtual global::System.Func<global::Keysight.SA.Data.IParameter, T0> GetFunction { get; set; }
        public virtual global::System.Action<global::Keysight.SA.Data.IParameter, T0> SetFunction { get; set; }
        public TransformedParamValue() { }
    }
    public enum TransRefPowerType
    {
        Average = 0,
        MaxHold = 1,
    }
    public enum TrigOutMode
    {
        AcquisitionComplete = 0,
        AcquisitionInProgress = 1,
        Cal = 2,
        GateIn = 3,
        InputTrigger = 4,
        LmpllLock = 5,
        LogSweepMarker = 6,
        Off = 7,
        RangeComplete = 8,
        ScanMarker = 9,
        ScanPause = 10,
        SrcEvenPulseOut = 11,
        SrcIdle = 12,
        SrcPulseOut = 13,
        SrcWaiting = 14,
        Sweeping = 15,
        TriggerArmIn = 16,
        TriggerIn = 17,
    }
    public enum WCDMAType
    {
        Base = 0,
    }
    public enum XRefPosition
    {
        Center = 0,
        Centered = 1,
        CenterFrequency = 2,
        Left = 3,
        RefValueAtCenter = 4,
        RefValueAtLeft = 5,
        RefValueAtRight = 6,
        Right = 7,
        StartFrequency = 8,
        StopFrequency = 9,
    }
    public partial class XSigDigits
    {
        public static void Format(global::Keysight.SA.Data.ISpectrum trace, global::Keysight.SA.Data.ITimeFreqParameter param) { }
        public XSigDigits() { }
    }
}
