// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements
{
    public partial class AcpMeasurement
    {
        public partial class AcpNames
        {
            public static string MarkerBandLeft { get; } = "MarkerBandLeft";
            public static string MarkerBandRight { get; } = "MarkerBandRight";
            public static string MarkerBandSpan { get; } = "MarkerBandSpan";
            public static string MarkerFunctionType { get; } = "MarkerFunctionType";
        }
        public AcpMeasurement(string name) : base(name) { }
    }
    public partial class Analog
    {
        public Analog() { }
        public partial class Trigger
        {
            public Trigger() { }
        }
    }
    public enum APDMethod
    {
        AllSweeps = 0,
        Probability = 1,
        RelativeDistributionLevel = 2,
        Time = 3,
    }
    public partial class AverageStateFactory
    {
        public AverageStateFactory() { }
        public enum AverageType
        {
            LogAverage = 0,
            LogPower = 1,
            LogPwr = 2,
            Max = 3,
            Maximum = 4,
            Min = 5,
            Minimum = 6,
            PowerAverage = 7,
            LogPowerAvg = 100,
            PowerRMS = 101,
            RMS = 8,
            RmsMaximum = 9,
            RmsMinimum = 10,
            RmsPower = 11,
            Voltage = 12,
            VoltAverage = 13,
        }
    }
    public partial class Averaging
    {
        public static string GetAvgHoldValueAsString(global::Agilent.SA.Application.IMeasurement meas) => default;
        public Averaging() { }
    }
    public partial class BluetoothEnums
    {
        public BluetoothEnums() { }
        public enum MeasureMethod
        {
            Sweep = 0,
            Gated = 1,
            RespFreqHopping = 2,
        }
    }
    public partial class BluetoothUtilities
    {
        public static bool IsLicensed(dynamic bluetoothBluetoothLE) => default;
        public BluetoothUtilities() { }
    }
    public partial class BtModeStateFactory
    {
        public BtModeStateFactory() { }
        public partial class Geography
        {
            public static global::Agilent.SA.Measurements.BtModeStateFactory.Geography Bluetooth { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.Geography USandChina { get; set; }
            public Geography() { }
        }
        public partial class LEPhyEnum
        {
            public static global::Agilent.SA.Measurements.BtModeStateFactory.LEPhyEnum LE1M { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.LEPhyEnum LECoded { get; set; }
            public LEPhyEnum() { }
        }
        public partial class LMHChannel
        {
            public LMHChannel() { }
        }
        public partial class RadioStd
        {
            public static dynamic BDR { get; set; }
            public static dynamic BLE { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.RadioStd BluetoothLE { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.RadioStd BluetoothLowEnergy { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.RadioStd BTORLE { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.RadioStd Classic { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.RadioStd EDR { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.RadioStd LE1 { get; set; }
            public static global::Agilent.SA.Measurements.BtModeStateFactory.RadioStd Standard { get; set; }
            public RadioStd() { }
        }
    }
    public enum DefaultDirectory
    {
        Emi = 0,
    }
    public partial class EmiUtilities
    {
        public static dynamic CalculateDisplayRegion(dynamic p0, int index) => default;
        public static dynamic GetDetDeltaLabel(int index, dynamic detArray, dynamic detLLine) => default;
        public static dynamic GetDetLabel(int index, dynamic detArray) => default;
        public static string GetLDeltaOrAmcorString(dynamic p0, dynamic value, bool p2) => default;
        public static dynamic GetLDeltaOrAmcorString(dynamic p0, dynamic value) => default;
        public static dynamic GetRbw(int i, dynamic rbwList, dynamic rbwTypeList) => default;
        public EmiUtilities() { }
    }
    public enum FilterType
    {
        Gaussian = 0,
        Flattop = 1,
        FlatTop = 2,
        FIR = 3,
        Flat40MHz = 4,
        Flat_EMC = 5,
        Gaussian_EMC = 6,
        Windows = 7,
    }
    public partial class GPSAMeasurement
    {
        /// <summary>The RLBC operations the engine offers, by name (plain stand-in: none).</summary>
        public virtual dynamic RLBCOperHT { get; set; } = new global::System.Collections.Hashtable();
        public GPSAMeasurement(string name) : base(name) { }
    }
    public partial class GsmCommonUtilities
    {
        public static dynamic ConvertEnumIntoDisplayableString(global::Keysight.XFramework.Presentation.GsmBurstMode p0) => default;
        public static double ConvertScpirInDbToAlphaInDegree(double scpirValue) => default;
        public static dynamic GetAbsCarrFrequency(int i, dynamic carrierFrequcney, dynamic carrierIntervalArray, dynamic refCarrier, dynamic carrFreqAlloc, dynamic allocBrkPtCarr, dynamic freqSeparation) => default;
        public static bool IsLicensed(dynamic eDGE) => false;
        public GsmCommonUtilities() { }
    }
    public partial class HttMs
    {
        public HttMs() { }
        public partial class HeatMapNameStrings
        {
            public HeatMapNameStrings() { }
        }
    }
    public partial class InputOutputUtility
    {
        public static dynamic GetExtGainValue(dynamic data, bool p1) => default;
        public static bool IsIfDitheringSupported(dynamic data) => default;
        public static bool IsImageProtectionSupported(dynamic data) => default;
        public static bool IsRfInput2AvailableSupportedByMeas(dynamic data) => default;
        public static bool IsRfInput2SupportedByMeas(dynamic data) => default;
        public static bool IsSteppedBucketsModeSupported(dynamic data) => default;
        public InputOutputUtility() { }
    }
    public partial interface IZeroSpanTraceHolder
    {
        dynamic DataAmount { get; }
        bool EnableUnseenTrace { get; }
        dynamic NumberOfValidPoints { get; }
        dynamic Trace { get; }
        dynamic UnseenTrace { get; }
    }
    public partial class LteAdvComponentCarrier
    {
        public static global::Agilent.SA.Measurements.LteAdvComponentCarrier CC1 { get; set; }
        public LteAdvComponentCarrier() { }
    }
    public partial class LteAdvEvmCommon
    {
        public LteAdvEvmCommon() { }
        public partial class SpectrumOrderType
        {
            public SpectrumOrderType() { }
        }
    }
    public enum LteAdvEvmDownlinkResult
    {
        AcpCumulativeSe = 0,
        AcpMeasuredSpectrum = 1,
        AcpSefft = 2,
        AcpSeHigh = 3,
        AcpSeLow = 4,
        AcpWeightedSe = 5,
        DemodChanEstTapsFd = 6,
        DemodChannelFreqResp = 7,
        DemodECTMeas = 8,
        DemodErrorVectorSpec = 9,
        DemodEVMMeas = 10,
        DemodLtePdschConstDiagram = 11,
        DemodLtePscConstDiagram = 12,
        DemodLteSscConstDiagram = 13,
        DemodLTETestModelErrSummary = 14,
        DemodMchReport = 15,
        DemodMERMeas = 16,
        DemodNeighbor = 17,
        DemodPbchResults = 18,
        DemodPcfichResults = 19,
        DemodPdcchResults = 20,
        DemodPdschResults = 21,
        DemodPilotMERMeas = 22,
        DemodPssTiming = 23,
        DemodSrsTimeCharact = 24,
        DemodSssTiming = 25,
        DemodTxTiming = 26,
        Diagram = 27,
        EVMVsSymbol = 28,
        MimoChEigen = 29,
        MimoPhaseNoiseSp = 30,
        MimoPrecMat = 31,
        MimoSinr = 32,
        MimoSnrDistribution = 33,
        ObwMeasuredSpectrum = 34,
        ObwOccpBw = 35,
        ObwOccpChart = 36,
        ObwPower = 37,
        ObwPowerPerPrb = 38,
        ObwSummary = 39,
        Question = 40,
        ReplayDemodSymbolTable = 41,
        ReportFtlTable = 42,
        ReportPucchID = 43,
        ReportPucchIDSummarized = 44,
        ReportTableL1Id = 45,
        ReportTableNcell = 46,
        ReportTableUeC = 47,
        SubframeChannels = 48,
        SymbolErrorClusterChannel = 49,
        TrackingHistRepDemodSymbolTable = 50,
        TrackingResultsQAM = 51,
        TrackingResultsQPSK = 52,
        TrackingSummaryTable = 53,
    }
    public enum LteAdvEvmUplinkResult
    {
        AcpCumulativeSe = 0,
        AcpMeasuredSpectrum = 1,
        AcpSefft = 2,
        AcpSeHigh = 3,
        AcpSeLow = 4,
        AcpWeightedSe = 5,
        AggregateClusterRSTP = 6,
        DemodChannelFreqResp = 7,
        DemodCrsTiming = 8,
        DemodErrorSummary = 9,
        DemodErrorVectorSpec = 10,
        DemodEVMMeas = 11,
        DemodFemtoAckNack = 12,
        DemodFemtoAckNackConst = 13,
        DemodFemtoChanEst = 14,
        DemodFemtoChanPower = 15,
        DemodFemtoConstDiag = 16,
        DemodFemtoData = 17,
        DemodMERMeas = 18,
        DemodPilotMERMeas = 19,
        DemodPrachResults = 20,
        DemodPucchFormat2Result = 21,
        DemodPucchFormat2ResultAck_Nack = 22,
        DemodPucchFormat3Result = 23,
        DemodPucchResults = 24,
        DemodPuschResults = 25,
        DemodResultSummary = 26,
        DemodSrResult = 27,
        DemodSrsEvmDefineSubcarrierBW = 28,
        DemodSrsEvmEqual = 29,
        DemodSrsEvmPow = 30,
        DemodSrsEvmSubcarrier = 31,
        DemodSrsPower = 32,
        DemodSrsResult = 33,
        DemodSrsTimeCharact = 34,
        DemodTxTiming = 35,
        Diagram = 36,
        FdControlledSubframes = 37,
        ObwMeasuredSpectrum = 38,
        ObwOccpBw = 39,
        ObwOccpChart = 40,
        ObwPower = 41,
        ObwPowerPerPrb = 42,
        ObwSummary = 43,
        OffPowerTTI = 44,
        Question = 45,
        ReplayDemodSymbolTable = 46,
        ReportFtlTable = 47,
        ReportSrsTiming = 48,
        ReportTableChannelBitmap = 49,
        ReportTableL1Id = 50,
        ReportTableNcell = 51,
        ReportTableUeC = 52,
        TrackingHistRepDemodSymbolTable = 53,
        TrackingResults256QAM = 54,
        TrackingResultsQAM = 55,
        TrackingResultsQPSK = 56,
        TrackingSummaryTable = 57,
    }
    public partial class MicrowavePathStateUtility
    {
        public static bool GetLnpPathEnabled(dynamic data) => default;
        public static bool GetMpbPathEnabled(global::Agilent.SA.InstInterfaces.IDataDictionary data) => default;
        public static bool GetStdPathEnabled(global::Agilent.SA.InstInterfaces.IDataDictionary data) => default;
        public static void SetPersistentEnabledStates(global::Agilent.SA.InstInterfaces.IDataDictionary data, global::Keysight.SA.Data.IEnumParameter microwavePathCtrl) { }
        public MicrowavePathStateUtility() { }
    }
    public partial class MonitorSpecMeasurement
    {
        // The analyzer's 6 traces (as the swept SA's NUM_TRACES).
        public static int TRACE_NUM { get; set; } = 6;
        public MonitorSpecMeasurement() { }
    }
    public partial class MpdcchNarrowBandIndex
    {
        public static implicit operator global::Agilent.SA.Measurements.MpdcchNarrowBandIndex(int value) => default;
        public MpdcchNarrowBandIndex() { }
    }
    public partial class MpdcchPrbNum
    {
        public static global::Agilent.SA.Measurements.MpdcchPrbNum Prb2 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchPrbNum Prb4 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchPrbNum Prb6 { get; set; }
        public static dynamic PRB6 { get; set; }
        public MpdcchPrbNum() { }
    }
    public partial class MpdcchRbAssignment
    {
        public static implicit operator global::Agilent.SA.Measurements.MpdcchRbAssignment(int value) => default;
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment0 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment1 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment10 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment11 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment12 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment13 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment14 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment2 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment3 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment4 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment5 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment6 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment7 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment8 { get; set; }
        public static global::Agilent.SA.Measurements.MpdcchRbAssignment Assignment9 { get; set; }
        public MpdcchRbAssignment() { }
    }
    public partial class MpdcchTxType
    {
        public MpdcchTxType() { }
    }
    public partial class NBIoTRUTonesType
    {
        public static global::Agilent.SA.Measurements.NBIoTRUTonesType RU_180_Tones { get; set; }
        public static global::Agilent.SA.Measurements.NBIoTRUTonesType Standard { get; set; }
        public NBIoTRUTonesType() { }
    }
    public partial class NumericStringFormatter
    {
        public static dynamic DoubleToFrequencyString(dynamic rFBWCenterFrequency, int p1, bool p2) => default;
        public static dynamic DoubleToFrequencyString(double hz) => default;
        public static dynamic FreqUnitString(dynamic value) => default;
        public static dynamic FreqUnitString(double frequency, bool p1) => default;
        public static dynamic ToDigitsString(dynamic value, int p1, bool p2) => default;
        public static dynamic ToFourDigitsString(double value, bool p1) => default;
        public static dynamic ToFourDigitsString(double value) => default;
        public static dynamic ToFourDigitsStringWithNanHandling(double value, bool p1) => default;
        public static string ToFrequencyDigitsString(dynamic fmFilterBandwidth) => default;
        public static dynamic ToFrequencyFourDigitsString(dynamic rFBW, bool p1) => default;
    }
    public partial class SAMManager
    {
        public virtual global::System.Collections.Generic.List<dynamic> MeasurementInfoList { get; set; }
        public virtual bool ResultsRedraw { get; set; }
        public SAMManager() { }
    }
    public partial class SignalListDataHandler
    {
        public virtual void DeleteAll(bool p0) { }
        public SignalListDataHandler() { }
    }
    public partial class SlotIndex
    {
        public SlotIndex() { }
    }
    public partial class Sweep
    {
        public static dynamic Values { get; set; }
        public Sweep() { }
    }
    public partial class SweepKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString DemodWfmSweepTime { get; set; } = "DemodWfmSweepTime";
        public static global::Keysight.XFramework.Common.ResourceString DwellTime { get; set; } = "DwellTime";
        public static global::Keysight.XFramework.Common.ResourceString DwellTimeAuto { get; set; } = "DwellTimeAuto";
        public static global::Keysight.XFramework.Common.ResourceString FftWidth { get; set; } = "FftWidth";
        public static global::Keysight.XFramework.Common.ResourceString FftWidthAuto { get; set; } = "FftWidthAuto";
        public static global::Keysight.XFramework.Common.ResourceString IfDithering { get; set; } = "IfDithering";
        public static global::Keysight.XFramework.Common.ResourceString ImageProtection { get; set; } = "ImageProtection";
        public static global::Keysight.XFramework.Common.ResourceString Pause { get; set; } = "Pause";
        public static global::Keysight.XFramework.Common.ResourceString Restart { get; set; } = "Restart";
        public static global::Keysight.XFramework.Common.ResourceString StartCodeNumber { get; set; } = "StartCodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString StopCodeNumber { get; set; } = "StopCodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString SweepMeasure { get; set; } = "SweepMeasure";
        public static global::Keysight.XFramework.Common.ResourceString SweepPoints { get; set; } = "SweepPoints";
        public static global::Keysight.XFramework.Common.ResourceString SweepTime { get; set; } = "SweepTime";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeAnnot { get; set; } = "SweepTimeAnnot";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeAnnotAuto { get; set; } = "SweepTimeAnnotAuto";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeAuto { get; set; } = "SweepTimeAuto";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeDisplayed { get; set; } = "SweepTimeDisplayed";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeRule { get; set; } = "SweepTimeRule";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeRuleAuto { get; set; } = "SweepTimeRuleAuto";
        public static global::Keysight.XFramework.Common.ResourceString SweepTimeRuleWithoutAuto { get; set; } = "SweepTimeRuleWithoutAuto";
        public static global::Keysight.XFramework.Common.ResourceString SweepType { get; set; } = "SweepType";
        public static global::Keysight.XFramework.Common.ResourceString SweepTypeAuto { get; set; } = "SweepTypeAuto";
        public static global::Keysight.XFramework.Common.ResourceString SweepTypeRule { get; set; } = "SweepTypeRule";
        public static global::Keysight.XFramework.Common.ResourceString SweepTypeRuleAuto { get; set; } = "SweepTypeRuleAuto";
        public static global::Keysight.XFramework.Common.ResourceString SweepTypeWithoutAuto { get; set; } = "SweepTypeWithoutAuto";
        public static global::Keysight.XFramework.Common.ResourceString TraceZoomCenterTime { get; set; } = "TraceZoomCenterTime";
        public static global::Keysight.XFramework.Common.ResourceString TraceZoomPoints { get; set; } = "TraceZoomPoints";
        public static global::Keysight.XFramework.Common.ResourceString TraceZoomState { get; set; } = "TraceZoomState";
        public static global::Keysight.XFramework.Common.ResourceString TraceZoomTime { get; set; } = "TraceZoomTime";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRef { get; set; } = "XScaleRef";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRefPos { get; set; } = "XScaleRefPos";
        public SweepKeys() { }
    }
    /// <summary>
    /// The engine's trace types. Clear/write is one member under the three names the project gives it (the swept SA and
    /// frequency scan screens read one trace type parameter as ClearWrite in their trace panel, ClearAndWrite in their
    /// trace's menu and Clear in their meas bar).
    /// </summary>
    public enum TraceType
    {
        Average = 0,
        AVERAGE = 1,
        AverageMax = 2,
        AverageMean = 3,
        AverageMin = 4,
        Averaging = 5,
        Blank = 6,
        Burst = 7,
        Clear = 8,
        ClearAndWrite = Clear,
        ClearWrite = Clear,
        DEV_OFFSET = 11,
        Fall = 12,
        MaxHold = 13,
        MaximumHold = 14,
        MinHold = 15,
        MinimumHold = 16,
        MultiSlot = 17,
        Normal = 18,
        Raw = 19,
        Ref = 20,
        REFERENCE = 21,
        RESULT = 22,
        Rise = 23,
        Smoothed = 24,
        Trace1 = 25,
        Trace2 = 26,
        Trace3 = 27,
        TraceAverage = 28,
        TraceClearWrite = 29,
        TraceMaxHold = 30,
        WriteData = 31,
    }
    public partial class XAxisTimeDomain
    {
        public XAxisTimeDomain(global::Keysight.SA.Data.IDoubleParameter p0, global::Keysight.SA.Data.IDoubleParameter p1, global::Keysight.SA.Data.IEnumParameter p2, global::System.Collections.Generic.Dictionary<int, int> xRefPosMap, int p4) { }
        public virtual void CalcXMinMaxFromXStartStop(double xStart, double xStop) { }
        public virtual double GetXAxisMax() => default;
        public virtual double GetXAxisMin() => default;
        public XAxisTimeDomain() { }
    }
    public partial class YCoordinateType
    {
        public YCoordinateType() { }
    }
}
