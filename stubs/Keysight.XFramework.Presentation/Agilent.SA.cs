// <stubgen> Plain stand-in for the host's namespace Agilent.SA, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA
{
    public partial class DataTypes
    {
        public DataTypes() { }
    }
    public partial class Drawing
    {
        public Drawing() { }
        public partial class AgtMMF
        {
            public AgtMMF() { }
        }
    }
    public partial class FrameworkInterfaces
    {
        public FrameworkInterfaces() { }
    }
    public partial class InstrumentModes
    {
        public InstrumentModes() { }
    }
    public partial class Names
    {
        public static void AddValue(dynamic val) { }
        public static dynamic ACPresetState { get; set; }
        public static dynamic ActualAcqTime { get; set; }
        public static dynamic AnalogOutPresetState { get; set; }
        public static dynamic AutoPreamp { get; set; }
        public static dynamic AutoRange { get; set; }
        public static dynamic BargraphDetector { get; set; }
        public static dynamic BargraphLimitAmplitude { get; set; }
        public static dynamic BargraphLimitDisplay { get; set; }
        public static dynamic BargraphState { get; set; }
        public static dynamic BasicConfig { get; set; }
        public static dynamic BluetoothPacketType { get; set; }
        public static dynamic BurstSearchLength { get; set; }
        public static dynamic BurstSearchState { get; set; }
        public static dynamic BurstSearchThreshold { get; set; }
        public static dynamic CisprPreset { get; set; }
        public static dynamic ClockErrorTestUnit { get; set; }
        public static dynamic CommandConfig { get; set; }
        public static dynamic CurrDetectorBarPower { get; set; }
        public static dynamic CurrDetectorPower { get; set; }
        public static dynamic CurrentWindow { get; set; }
        public static dynamic DeviationAccuracyLimit { get; set; }
        public static dynamic DigitalDemodPresetTo { get; set; }
        public static string EmcStandard { get; set; }
        public static dynamic EmcStandardPresetTo { get; set; }
        public static dynamic EnableNonStdMeasurements { get; set; }
        public static dynamic ErrorReport { get; set; }
        public static dynamic EvmCalcStartIndexInSymbol { get; set; }
        public static dynamic EyeTraceInterval { get; set; }
        public static dynamic FilterAlpha { get; set; }
        public static dynamic FilterBT { get; set; }
        public static dynamic FreqErrorTestUnit { get; set; }
        public static dynamic FromTrace { get; set; }
        public static dynamic FskDeviationRefAuto { get; set; }
        public static dynamic IDNResponse { get; set; }
        public static dynamic Is97d98dBandClass { get; set; }
        public static dynamic IsLimitTestOn { get; set; }
        public static dynamic KSKTolerance { get; set; }
        public static dynamic KSKToleranceState { get; set; }
        public static dynamic LegacyAttOffset { get; set; }
        public static dynamic LegacyFreqLimits { get; set; }
        public static dynamic LegacySweepTime { get; set; }
        public static dynamic LoggingDialog { get; set; }
        public static dynamic MaxDetectorPower { get; set; }
        public static dynamic MaxDetectorPowerFreq { get; set; }
        public static dynamic MaxHoldTime { get; set; }
        public static dynamic MaxHoldTimeType { get; set; }
        public static dynamic MeasFilterType { get; set; }
        public static dynamic MeasInterval { get; set; }
        public static string MeasStd { get; set; }
        public static string MeasTime { get; set; }
        public static dynamic ModulationFormat { get; set; }
        public static dynamic ModulationFormatDialog { get; set; }
        public static dynamic NFSysLOFreqMode { get; set; }
        public static string NoiseFigureIFFixedFreqMultiStage { get; set; }
        public static dynamic NoiseFigureLOFixedFreqMultiStage { get; set; }
        public static dynamic NoTerminatorCommandsState { get; set; }
        public static dynamic PointsPerSymbol { get; set; }
        public static dynamic PreferencesDialog { get; set; }
        public static dynamic RadioSettings { get; set; }
        public static dynamic RadioStandard { get; set; }
        public static dynamic RefFilterType { get; set; }
        public static dynamic ResetMaxHoldOnFreqChange { get; set; }
        public static dynamic ResetMaxHoldTime { get; set; }
        public static dynamic RlbcLimitSwpTime { get; set; }
        public static dynamic RmsClockErrorAvgLimitInHz { get; set; }
        public static dynamic RmsClockErrorAvgLimitInPpm { get; set; }
        public static dynamic RmsEvmAvgLimit { get; set; }
        public static dynamic RmsFreqErrorAvgLimitInHz { get; set; }
        public static dynamic RmsFreqErrorAvgLimitInPpm { get; set; }
        public static dynamic RmsOffsetEvmAvgLimit { get; set; }
        public static dynamic SelectedBargraph { get; set; }
        public static dynamic SymbolRate { get; set; }
        public static dynamic SyncPattern { get; set; }
        public static dynamic SyncSearchOffset { get; set; }
        public static dynamic SyncSearchState { get; set; }
        public static dynamic ToTrace { get; set; }
        public static dynamic TraceCopy { get; set; }
        public static dynamic TraceExchange { get; set; }
        public static dynamic TxPowerAvgLimit { get; set; }
        public static dynamic UseLimitLine { get; set; }
        public static dynamic WLANRadioStd { get; set; }
        public static dynamic XAxisUnit { get; set; }
        public static dynamic XScaleAuto { get; set; }
        public static dynamic XScalePerDiv { get; set; }
        public static dynamic XScaleRef { get; set; }
        public static dynamic XScaleRefPos { get; set; }
        public Names() { }
    }
    public partial class Parameters
    {
        public static dynamic LimitType { get; set; }
        public static dynamic TestState { get; set; }
        public static dynamic YAxisFixedOrRelToRL { get; set; }
        public Parameters() { }
    }
}
