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
        public static global::Keysight.XFramework.Common.ResourceString ACPresetState { get; set; } = "ACPresetState";
        public static global::Keysight.XFramework.Common.ResourceString ActualAcqTime { get; set; } = "ActualAcqTime";
        public static global::Keysight.XFramework.Common.ResourceString AnalogOutPresetState { get; set; } = "AnalogOutPresetState";
        public static global::Keysight.XFramework.Common.ResourceString AutoPreamp { get; set; } = "AutoPreamp";
        public static global::Keysight.XFramework.Common.ResourceString AutoRange { get; set; } = "AutoRange";
        public static global::Keysight.XFramework.Common.ResourceString BargraphDetector { get; set; } = "BargraphDetector";
        public static global::Keysight.XFramework.Common.ResourceString BargraphLimitAmplitude { get; set; } = "BargraphLimitAmplitude";
        public static global::Keysight.XFramework.Common.ResourceString BargraphLimitDisplay { get; set; } = "BargraphLimitDisplay";
        public static global::Keysight.XFramework.Common.ResourceString BargraphState { get; set; } = "BargraphState";
        public static global::Keysight.XFramework.Common.ResourceString BasicConfig { get; set; } = "BasicConfig";
        public static global::Keysight.XFramework.Common.ResourceString BluetoothPacketType { get; set; } = "BluetoothPacketType";
        public static global::Keysight.XFramework.Common.ResourceString BurstSearchLength { get; set; } = "BurstSearchLength";
        public static global::Keysight.XFramework.Common.ResourceString BurstSearchState { get; set; } = "BurstSearchState";
        public static global::Keysight.XFramework.Common.ResourceString BurstSearchThreshold { get; set; } = "BurstSearchThreshold";
        public static global::Keysight.XFramework.Common.ResourceString CisprPreset { get; set; } = "CisprPreset";
        public static global::Keysight.XFramework.Common.ResourceString ClockErrorTestUnit { get; set; } = "ClockErrorTestUnit";
        public static global::Keysight.XFramework.Common.ResourceString CommandConfig { get; set; } = "CommandConfig";
        public static global::Keysight.XFramework.Common.ResourceString CurrDetectorBarPower { get; set; } = "CurrDetectorBarPower";
        public static global::Keysight.XFramework.Common.ResourceString CurrDetectorPower { get; set; } = "CurrDetectorPower";
        public static global::Keysight.XFramework.Common.ResourceString CurrentWindow { get; set; } = "CurrentWindow";
        public static global::Keysight.XFramework.Common.ResourceString DeviationAccuracyLimit { get; set; } = "DeviationAccuracyLimit";
        public static global::Keysight.XFramework.Common.ResourceString DigitalDemodPresetTo { get; set; } = "DigitalDemodPresetTo";
        public static string EmcStandard { get; set; } = "EmcStandard";
        public static global::Keysight.XFramework.Common.ResourceString EmcStandardPresetTo { get; set; } = "EmcStandardPresetTo";
        public static global::Keysight.XFramework.Common.ResourceString EnableNonStdMeasurements { get; set; } = "EnableNonStdMeasurements";
        public static global::Keysight.XFramework.Common.ResourceString ErrorReport { get; set; } = "ErrorReport";
        public static global::Keysight.XFramework.Common.ResourceString EvmCalcStartIndexInSymbol { get; set; } = "EvmCalcStartIndexInSymbol";
        public static global::Keysight.XFramework.Common.ResourceString EyeTraceInterval { get; set; } = "EyeTraceInterval";
        public static global::Keysight.XFramework.Common.ResourceString FilterAlpha { get; set; } = "FilterAlpha";
        public static global::Keysight.XFramework.Common.ResourceString FilterBT { get; set; } = "FilterBT";
        public static global::Keysight.XFramework.Common.ResourceString FreqErrorTestUnit { get; set; } = "FreqErrorTestUnit";
        public static global::Keysight.XFramework.Common.ResourceString FromTrace { get; set; } = "FromTrace";
        public static global::Keysight.XFramework.Common.ResourceString FskDeviationRefAuto { get; set; } = "FskDeviationRefAuto";
        public static global::Keysight.XFramework.Common.ResourceString IDNResponse { get; set; } = "IDNResponse";
        public static global::Keysight.XFramework.Common.ResourceString Is97d98dBandClass { get; set; } = "Is97d98dBandClass";
        public static global::Keysight.XFramework.Common.ResourceString IsLimitTestOn { get; set; } = "IsLimitTestOn";
        public static global::Keysight.XFramework.Common.ResourceString KSKTolerance { get; set; } = "KSKTolerance";
        public static global::Keysight.XFramework.Common.ResourceString KSKToleranceState { get; set; } = "KSKToleranceState";
        public static global::Keysight.XFramework.Common.ResourceString LegacyAttOffset { get; set; } = "LegacyAttOffset";
        public static global::Keysight.XFramework.Common.ResourceString LegacyFreqLimits { get; set; } = "LegacyFreqLimits";
        public static global::Keysight.XFramework.Common.ResourceString LegacySweepTime { get; set; } = "LegacySweepTime";
        public static global::Keysight.XFramework.Common.ResourceString LoggingDialog { get; set; } = "LoggingDialog";
        public static global::Keysight.XFramework.Common.ResourceString MaxDetectorPower { get; set; } = "MaxDetectorPower";
        public static global::Keysight.XFramework.Common.ResourceString MaxDetectorPowerFreq { get; set; } = "MaxDetectorPowerFreq";
        public static global::Keysight.XFramework.Common.ResourceString MaxHoldTime { get; set; } = "MaxHoldTime";
        public static global::Keysight.XFramework.Common.ResourceString MaxHoldTimeType { get; set; } = "MaxHoldTimeType";
        public static global::Keysight.XFramework.Common.ResourceString MeasFilterType { get; set; } = "MeasFilterType";
        public static global::Keysight.XFramework.Common.ResourceString MeasInterval { get; set; } = "MeasInterval";
        public static string MeasStd { get; set; } = "MeasStd";
        public static string MeasTime { get; set; } = "MeasTime";
        public static global::Keysight.XFramework.Common.ResourceString ModulationFormat { get; set; } = "ModulationFormat";
        public static global::Keysight.XFramework.Common.ResourceString ModulationFormatDialog { get; set; } = "ModulationFormatDialog";
        public static global::Keysight.XFramework.Common.ResourceString NFSysLOFreqMode { get; set; } = "NFSysLOFreqMode";
        public static string NoiseFigureIFFixedFreqMultiStage { get; set; } = "NoiseFigureIFFixedFreqMultiStage";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureLOFixedFreqMultiStage { get; set; } = "NoiseFigureLOFixedFreqMultiStage";
        public static global::Keysight.XFramework.Common.ResourceString NoTerminatorCommandsState { get; set; } = "NoTerminatorCommandsState";
        public static global::Keysight.XFramework.Common.ResourceString PointsPerSymbol { get; set; } = "PointsPerSymbol";
        public static global::Keysight.XFramework.Common.ResourceString PreferencesDialog { get; set; } = "PreferencesDialog";
        public static global::Keysight.XFramework.Common.ResourceString RadioSettings { get; set; } = "RadioSettings";
        public static global::Keysight.XFramework.Common.ResourceString RadioStandard { get; set; } = "RadioStandard";
        public static global::Keysight.XFramework.Common.ResourceString RefFilterType { get; set; } = "RefFilterType";
        public static global::Keysight.XFramework.Common.ResourceString ResetMaxHoldOnFreqChange { get; set; } = "ResetMaxHoldOnFreqChange";
        public static global::Keysight.XFramework.Common.ResourceString ResetMaxHoldTime { get; set; } = "ResetMaxHoldTime";
        public static global::Keysight.XFramework.Common.ResourceString RlbcLimitSwpTime { get; set; } = "RlbcLimitSwpTime";
        public static global::Keysight.XFramework.Common.ResourceString RmsClockErrorAvgLimitInHz { get; set; } = "RmsClockErrorAvgLimitInHz";
        public static global::Keysight.XFramework.Common.ResourceString RmsClockErrorAvgLimitInPpm { get; set; } = "RmsClockErrorAvgLimitInPpm";
        public static global::Keysight.XFramework.Common.ResourceString RmsEvmAvgLimit { get; set; } = "RmsEvmAvgLimit";
        public static global::Keysight.XFramework.Common.ResourceString RmsFreqErrorAvgLimitInHz { get; set; } = "RmsFreqErrorAvgLimitInHz";
        public static global::Keysight.XFramework.Common.ResourceString RmsFreqErrorAvgLimitInPpm { get; set; } = "RmsFreqErrorAvgLimitInPpm";
        public static global::Keysight.XFramework.Common.ResourceString RmsOffsetEvmAvgLimit { get; set; } = "RmsOffsetEvmAvgLimit";
        public static global::Keysight.XFramework.Common.ResourceString SelectedBargraph { get; set; } = "SelectedBargraph";
        public static global::Keysight.XFramework.Common.ResourceString SymbolRate { get; set; } = "SymbolRate";
        public static global::Keysight.XFramework.Common.ResourceString SyncPattern { get; set; } = "SyncPattern";
        public static global::Keysight.XFramework.Common.ResourceString SyncSearchOffset { get; set; } = "SyncSearchOffset";
        public static global::Keysight.XFramework.Common.ResourceString SyncSearchState { get; set; } = "SyncSearchState";
        public static global::Keysight.XFramework.Common.ResourceString ToTrace { get; set; } = "ToTrace";
        public static global::Keysight.XFramework.Common.ResourceString TraceCopy { get; set; } = "TraceCopy";
        public static global::Keysight.XFramework.Common.ResourceString TraceExchange { get; set; } = "TraceExchange";
        public static global::Keysight.XFramework.Common.ResourceString TxPowerAvgLimit { get; set; } = "TxPowerAvgLimit";
        public static global::Keysight.XFramework.Common.ResourceString UseLimitLine { get; set; } = "UseLimitLine";
        public static global::Keysight.XFramework.Common.ResourceString WLANRadioStd { get; set; } = "WLANRadioStd";
        public static global::Keysight.XFramework.Common.ResourceString XAxisUnit { get; set; } = "XAxisUnit";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRef { get; set; } = "XScaleRef";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRefPos { get; set; } = "XScaleRefPos";
        public Names() { }
    }
}
