// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Application.ResourceCatalog, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Application.ResourceCatalog
{
    public partial class AlternativeScrambleCodeType
    {
        public static dynamic Left { get; set; }
        public static dynamic Right { get; set; }
        public static dynamic Standard { get; set; }
        public AlternativeScrambleCodeType() { }
    }
    public partial class BwHardkeyPanelViewModel
    {
        protected virtual void AddBwViewModel() { }
        public BwHardkeyPanelViewModel(object viewData, object parent, object viewLocator, object serviceContext) { }
        public virtual void AddChild(dynamic settingsVM, bool p1) { }
        public virtual void Initialize() { }
        public virtual global::Keysight.XFramework.Common.ServiceContext ServiceContext { get; set; }
        public virtual dynamic ViewData { get; set; }
        public BwHardkeyPanelViewModel() { }
    }
    public partial class DemodSyncTypeBs
    {
        public static dynamic ANTENNA1_TSTD_SCH { get; set; }
        public static dynamic Antenna1Tstd { get; set; }
        public static dynamic ANTENNA2_CPICH { get; set; }
        public static dynamic ANTENNA2_TSTD_SCH { get; set; }
        public static dynamic Antenna2Cpich { get; set; }
        public static dynamic Antenna2Tstd { get; set; }
        public static dynamic Cpich { get; set; }
        public static dynamic CPICH { get; set; }
        public static dynamic Sch { get; set; }
        public static dynamic SCH { get; set; }
        public static dynamic STTD_DIFF { get; set; }
        public static dynamic SYMBOL_BASED { get; set; }
        public static dynamic SymbolBased { get; set; }
        public static global::Agilent.SA.Application.ResourceCatalog.DemodSyncTypeBs SyncTypeTdAntenna2Sttd { get; set; }
        public DemodSyncTypeBs() { }
    }
    public partial class DemodSyncTypeMs
    {
        public static global::Agilent.SA.Application.ResourceCatalog.DemodSyncTypeMs Dpcch { get; set; }
        public static dynamic DPCCH { get; set; }
        public static global::Agilent.SA.Application.ResourceCatalog.DemodSyncTypeMs EDpcch { get; set; }
        public static dynamic EDPCCH_C8 { get; set; }
        public static dynamic EdpcchC8 { get; set; }
        public static dynamic PRACH_MESSAGE { get; set; }
        public static dynamic PRACH_PREAMBLE { get; set; }
        public static dynamic PrachMessage { get; set; }
        public static global::Agilent.SA.Application.ResourceCatalog.DemodSyncTypeMs SyncTypeMsPrach { get; set; }
        public DemodSyncTypeMs() { }
    }
    public partial class EnumDisplayNames
    {
        public static string AutoAlignAlert { get; set; }
        public static string AutoAlignAllButRFUxa { get; set; }
        public static string AutoAlignPartial { get; set; }
        public static dynamic BbiqRange0dB { get; set; }
        public static dynamic BbiqRange12dB { get; set; }
        public static dynamic BbiqRange18dB { get; set; }
        public static dynamic BbiqRange6dB { get; set; }
        public static dynamic CommonExclude { get; set; }
        public static dynamic CommonStandard { get; set; }
        public static dynamic Culture { get; set; }
        public static dynamic Custom { get; set; }
        public static dynamic CustomFreqListLong { get; set; }
        public static string Deemphasis25us { get; set; }
        public static string Deemphasis50us { get; set; }
        public static string Deemphasis750us { get; set; }
        public static string Deemphasis75us { get; set; }
        public static dynamic ExceptionRuleAdaptive { get; set; }
        public static dynamic ExceptionRuleCustom { get; set; }
        public static dynamic ExceptionRuleFixed { get; set; }
        public static string FilterCcitt { get; set; }
        public static dynamic FullFrameMod { get; set; }
        public static dynamic FullFrameModLong { get; set; }
        public static dynamic GPSOutput { get; set; }
        public static string HPF300Hz { get; set; }
        public static string HPF400Hz { get; set; }
        public static string HPF50Hz { get; set; }
        public static dynamic LimitedCustom { get; set; }
        public static dynamic LimitedCustomFreqListLong { get; set; }
        public static dynamic LogPowerVideo { get; set; }
        public static string LPF15KHz { get; set; }
        public static string LPF30KHz { get; set; }
        public static string LPF3KHz { get; set; }
        public static string LPF80KHz { get; set; }
        public static dynamic ModAndSwitch { get; set; }
        public static dynamic ModAndSwitchLong { get; set; }
        public static dynamic Modulation { get; set; }
        public static dynamic Modulation16QAM { get; set; }
        public static dynamic Modulation64QAM { get; set; }
        public static dynamic ModulationQPSK { get; set; }
        public static dynamic MultiOffset { get; set; }
        public static string NFTraceGain { get; set; }
        public static string NFTraceNoiseFactor { get; set; }
        public static string NFTraceNoiseFigure { get; set; }
        public static string NFTracePCold { get; set; }
        public static string NFTracePHot { get; set; }
        public static string NFTraceTEffective { get; set; }
        public static string NFTraceYFactor { get; set; }
        public static string None { get; set; }
        public static string Off { get; set; }
        public static dynamic OffsetFreqTypeCtrToCtr { get; set; }
        public static dynamic OffsetFreqTypeCtrToEdge { get; set; }
        public static dynamic OffsetFreqTypeEdgeToCtr { get; set; }
        public static dynamic OffsetFreqTypeEdgeToEdge { get; set; }
        public static dynamic OffsetFreqTypeSubblockEdgeToEdge { get; set; }
        public static dynamic OffsetFreqTypeSubblockEdgeTtoCenter { get; set; }
        public static dynamic PowerAvgRMS { get; set; }
        public static dynamic PreampFullRange { get; set; }
        public static dynamic PreampLowBand { get; set; }
        public static string RemeasureCurrent { get; set; }
        public static string RemeasureMarked { get; set; }
        public static dynamic ResourceManager { get; set; }
        public static dynamic RfInput1 { get; set; }
        public static dynamic RFIO1 { get; set; }
        public static dynamic RFIO2 { get; set; }
        public static dynamic RFIO3 { get; set; }
        public static dynamic RFIO4 { get; set; }
        public static dynamic RFIODeviceAnalyzer { get; set; }
        public static dynamic RFIODeviceBoth { get; set; }
        public static dynamic RFIODeviceSource { get; set; }
        public static dynamic RFIOFD { get; set; }
        public static dynamic RFIOHD { get; set; }
        public static dynamic RfOutput { get; set; }
        public static dynamic Short { get; set; }
        public static dynamic ShortFreqListLong { get; set; }
        public static dynamic SingleOffset { get; set; }
        public static dynamic Standard { get; set; }
        public static dynamic StandardFreqListLong { get; set; }
        public static dynamic SweepDynamicRangeUxaShortLabel { get; set; }
        public static dynamic Swept { get; set; }
        public static dynamic Switching { get; set; }
        public static dynamic TraceClearAndWrite { get; set; }
        public static dynamic TraceMaxHold { get; set; }
        public static dynamic TraceMinHold { get; set; }
        public static dynamic TraceTraceAverage { get; set; }
        public static string TxpMeasMethodAboveThresholdLevelLong { get; set; }
        public static string TxpMeasMethodMeasuredBurstWidthLong { get; set; }
        public EnumDisplayNames() { }
        public partial class Methods
        {
            public static dynamic Active(global::Agilent.SA.Types.TraceViewBlank active) => default;
            public static dynamic Background(global::Agilent.SA.Types.TraceViewBlank background) => default;
            public static dynamic Blank(global::Agilent.SA.Types.TraceViewBlank blank) => default;
            public static string RefOscExternal(global::Keysight.XFramework.Presentation.ReferenceOscillatorUI ouiType) => default;
            public static string RefOscInternal(global::Keysight.XFramework.Presentation.ReferenceOscillatorUI ouiType) => default;
            public static string RefOscPulse(global::Keysight.XFramework.Presentation.ReferenceOscillatorUI ouiType) => default;
            public static dynamic View(global::Agilent.SA.Types.TraceViewBlank view) => default;
            public static dynamic A1 { get; set; }
            public static dynamic A2 { get; set; }
            public static dynamic A3 { get; set; }
            public static dynamic AccuracyTypeHigh { get; set; }
            public static dynamic AccuracyTypeLow { get; set; }
            public static dynamic AccuracyTypeMedium { get; set; }
            public static global::System.Func<global::System.Enum, string> Alternate { get; set; }
            public static dynamic Ascending { get; set; }
            public static global::System.Func<global::System.Enum, string> AtRangeBreak { get; set; }
            public static global::System.Func<global::System.Enum, string> Average { get; set; }
            public static global::System.Func<global::System.Enum, string> AvgTypeLogPwrLabel { get; set; }
            public static dynamic AvgTypeRms { get; set; }
            public static global::System.Func<global::System.Enum, string> AvgTypeRmsPwrLabel { get; set; }
            public static global::System.Func<global::System.Enum, string> AvgTypeVoltageLabel { get; set; }
            public static dynamic B1 { get; set; }
            public static dynamic B2 { get; set; }
            public static dynamic B3 { get; set; }
            public static global::System.Func<global::System.Enum, string> BbiqRange0dBShort { get; set; }
            public static global::System.Func<global::System.Enum, string> BbiqRange12dBShort { get; set; }
            public static global::System.Func<global::System.Enum, string> BbiqRange18dBShort { get; set; }
            public static global::System.Func<global::System.Enum, string> BbiqRange6dBShort { get; set; }
            public static global::System.Func<global::System.Enum, string> BER { get; set; }
            public static global::System.Func<global::System.Enum, string> Bits16 { get; set; }
            public static global::System.Func<global::System.Enum, string> Bits32 { get; set; }
            public static global::System.Func<global::System.Enum, string> BPFAWeighted { get; set; }
            public static global::System.Func<global::System.Enum, string> BPFCCIR1K { get; set; }
            public static global::System.Func<global::System.Enum, string> BPFCCIR2K { get; set; }
            public static global::System.Func<global::System.Enum, string> BPFCCIRUnweighted { get; set; }
            public static global::System.Func<global::System.Enum, string> BPFCCITT { get; set; }
            public static global::System.Func<global::System.Enum, string> BPFCMessage { get; set; }
            public static global::System.Func<global::System.Enum, string> BPFCWeighted { get; set; }
            public static global::System.Func<global::System.Enum, string> Bpsk { get; set; }
            public static dynamic CenterSpan { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonAbsolute { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonEstimated { get; set; }
            public static dynamic CommonFixed { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonManual { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonMaximum { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonMinimum { get; set; }
            public static dynamic CommonNone { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonOff { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonOn { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonRelative { get; set; }
            public static global::System.Func<global::System.Enum, string> CommonUserDefined { get; set; }
            public static global::System.Func<global::System.Enum, string> Deemphasis25us { get; set; }
            public static global::System.Func<global::System.Enum, string> Deemphasis50us { get; set; }
            public static global::System.Func<global::System.Enum, string> Deemphasis750us { get; set; }
            public static global::System.Func<global::System.Enum, string> Deemphasis75us { get; set; }
            public static dynamic Descending { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorAverage { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorAverageRms { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorEmiAverage { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorNegPeak { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorNegPeakMeasBar { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorNormal { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorPeak { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorQuasiPeak { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorRmsAverage { get; set; }
            public static global::System.Func<global::System.Enum, string> DetectorSample { get; set; }
            public static dynamic Even { get; set; }
            public static global::System.Func<global::System.Enum, string> FftWindowTypeUniform { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeEdge { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeFlattop { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeGaussian { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeHalfSine { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeHanning { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeIs95Baseband { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeIs95BasePhaseComp { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeLowPass { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeRaisedCosine { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeRcApcoPhase2 { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeRcFourSymbolDuration { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeRcThreeSymbolDuration { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeRectangular { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeRectOneSymbolDuration { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeRootRaisedCosine { get; set; }
            public static global::System.Func<global::System.Enum, string> FilterTypeSoqpskTg { get; set; }
            public static dynamic FreqUnit_Carrier { get; set; }
            public static dynamic FreqUnit_Hz { get; set; }
            public static global::System.Func<global::System.Enum, string> FSK2 { get; set; }
            public static dynamic GPSOutput { get; set; }
            public static global::System.Func<global::System.Enum, string> HPF20Hz { get; set; }
            public static global::System.Func<global::System.Enum, string> HPF300Hz { get; set; }
            public static global::System.Func<global::System.Enum, string> HPF400Hz { get; set; }
            public static global::System.Func<global::System.Enum, string> HPF50Hz { get; set; }
            public static dynamic IdealStateShape_Circle { get; set; }
            public static dynamic IdealStateShape_Cross { get; set; }
            public static dynamic IFIO1 { get; set; }
            public static dynamic IFIO2 { get; set; }
            public static global::System.Func<global::System.Enum, string> Immediate { get; set; }
            public static global::System.Func<global::System.Enum, string> Inner { get; set; }
            public static dynamic Left { get; set; }
            public static dynamic Level { get; set; }
            public static dynamic Linear { get; set; }
            public static dynamic Logarthmic { get; set; }
            public static global::System.Func<global::System.Enum, string> LPF100KHz { get; set; }
            public static global::System.Func<global::System.Enum, string> LPF15KHz { get; set; }
            public static global::System.Func<global::System.Enum, string> LPF300Hz { get; set; }
            public static global::System.Func<global::System.Enum, string> LPF300KHz { get; set; }
            public static global::System.Func<global::System.Enum, string> LPF30KHz { get; set; }
            public static global::System.Func<global::System.Enum, string> LPF3KHz { get; set; }
            public static global::System.Func<global::System.Enum, string> LPF80KHz { get; set; }
            public static global::System.Func<global::System.Enum, string> MaxHold { get; set; }
            public static dynamic MaxMixerLevelRuleCompressionLong { get; set; }
            public static dynamic MaxMixerLevelRuleNormalLong { get; set; }
            public static dynamic MaxMixerLevelRuleToiLong { get; set; }
            public static dynamic Mean { get; set; }
            public static dynamic MrkrBandFuncBDensityRB { get; set; }
            public static dynamic MrkrBandFuncBPowerRB { get; set; }
            public static dynamic NoiseSourceSNS { get; set; }
            public static dynamic None { get; set; }
            public static global::System.Func<global::System.Enum, string> Normal { get; set; }
            public static dynamic NotEven { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeCtrToCtr { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeCtrToCtrLong { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeCtrToEdge { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeCtrToEdgeLong { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeEdgeToCtr { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeEdgeToCtrLong { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeEdgeToEdge { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeEdgeToEdgeLong { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeRFBWEdgeToCenter { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeRFBWEdgeToEdge { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeSubblockEdgeToEdge { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeSubblockEdgeToEdgeLong { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeSubblockEdgeTtoCenter { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetFreqTypeSubblockEdgeTtoCenterLong { get; set; }
            public static global::System.Func<global::System.Enum, string> OffsetQPSK { get; set; }
            public static global::System.Func<global::System.Enum, string> Outer { get; set; }
            public static global::System.Func<global::System.Enum, string> PER { get; set; }
            public static dynamic Polar { get; set; }
            public static global::System.Func<global::System.Enum, string> PositionCenter { get; set; }
            public static global::System.Func<global::System.Enum, string> PositionLeft { get; set; }
            public static global::System.Func<global::System.Enum, string> PositionRight { get; set; }
            public static global::System.Func<global::System.Enum, string> PreAdjustAttenCombinedUxa { get; set; }
            public static global::System.Func<global::System.Enum, string> PreAdjustAttenElecUxa { get; set; }
            public static global::System.Func<global::System.Enum, string> R1 { get; set; }
            public static global::System.Func<global::System.Enum, string> R2 { get; set; }
            public static global::System.Func<global::System.Enum, string> R3 { get; set; }
            public static dynamic Rect { get; set; }
            public static dynamic RelativeToCF { get; set; }
            public static dynamic RelativeToSync { get; set; }
            public static dynamic RelativeToTrigger { get; set; }
            public static dynamic RFIO1 { get; set; }
            public static dynamic RFIO2 { get; set; }
            public static dynamic RFIO3 { get; set; }
            public static dynamic RFIO4 { get; set; }
            public static dynamic RFIOFD { get; set; }
            public static dynamic RFIOHD { get; set; }
            public static dynamic RfOutput { get; set; }
            public static dynamic Right { get; set; }
            public static dynamic StartStop { get; set; }
            public static global::System.Func<global::System.Enum, string> SweepDynamicRangeUxa { get; set; }
            public static global::System.Func<global::System.Enum, string> SweepSpeedUxa { get; set; }
            public static dynamic SymbolShape_Bars { get; set; }
            public static dynamic SymbolShape_Dots { get; set; }
            public static dynamic SymbolTblFmt_Bin { get; set; }
            public static dynamic SymbolTblFmt_Hex { get; set; }
            public static dynamic TimeUnit_Sec { get; set; }
            public static dynamic TimeUnit_Sym { get; set; }
            public static dynamic Trace1 { get; set; }
            public static dynamic Trace2 { get; set; }
            public static dynamic Trace3 { get; set; }
            public static dynamic Trace4 { get; set; }
            public static dynamic Trace5 { get; set; }
            public static dynamic Trace6 { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceBlank { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceClearAndWrite { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceMaxHold { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceMinHold { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceRaw { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceReference { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceSmoothed { get; set; }
            public static global::System.Func<global::System.Enum, string> TraceTraceAverage { get; set; }
            public static global::System.Func<global::System.Enum, string> TriggerHoldoffAbove { get; set; }
            public static global::System.Func<global::System.Enum, string> TriggerHoldoffBelow { get; set; }
            public static global::System.Func<global::System.Enum, string> TriggerHoldoffNormal { get; set; }
            public static dynamic Units_dB { get; set; }
            public static dynamic Units_dBm { get; set; }
            public static dynamic Units_Degree { get; set; }
            public static dynamic Units_Hz { get; set; }
            public static dynamic Units_Percent { get; set; }
            public static dynamic Units_Second { get; set; }
            public static dynamic Units_V { get; set; }
            public static dynamic YAxisUnits_dBG { get; set; }
            public static dynamic YAxisUnits_dBpT { get; set; }
            public static dynamic YAxisUnits_dBuA { get; set; }
            public static dynamic YAxisUnits_dBuAperM { get; set; }
            public static dynamic YAxisUnits_dBuVperM { get; set; }
            public static global::System.Func<global::System.Enum, string> ZigBeeStdNumber { get; set; }
            public static global::System.Func<global::System.Enum, string> ZWave { get; set; }
            public Methods() { }
        }
    }
    public partial class FrequencyToleranceRangeType
    {
        public static dynamic Normal { get; set; }
        public static dynamic Wide { get; set; }
        public FrequencyToleranceRangeType() { }
    }
    public partial interface INoiseFigureLimitHandler
    {
        global::Keysight.XFramework.Presentation.NoiseFigureLimit this[int limitIndex] { get; set; }
        global::Keysight.XFramework.Presentation.XYList BuildExtrema(int limitIndex);
        void BuildLimitTraces(double startFreq, double stopFreq);
        dynamic CLimit();
    }
    public partial class LabelProvider
    {
        public LabelProvider(global::System.Action p0) { }
        public LabelProvider(object rect) { }
        public LabelProvider(global::System.Func<global::System.Enum, string> p0) { }
        public LabelProvider(global::System.Func<string> lowGainLabel, object p1) { }
        public LabelProvider(object msrLteFddLocationTypeLowerLong, object p1, object msrLteFddLocationTypeLower) { }
        public virtual global::System.Func<global::System.Enum, string> EnumToLabelFunc { get; set; }
        public virtual string Label { get; set; }
        public virtual global::System.Func<string> LabelFunc { get; set; }
        public virtual global::System.Func<dynamic> LabelNoteFunc { get; set; }
        public virtual global::System.Func<dynamic> ShortLabelFunc { get; set; }
        public LabelProvider() { }
    }
    public partial class LocalDataTableEx
    {
        public LocalDataTableEx(string tableName) { }
        public virtual void AddBand(global::Keysight.XFramework.Presentation.TableBand p0) { }
        public virtual void AddColumn(dynamic column) { }
        public virtual void FocusCurrentCell() { }
        public virtual void InsertNewRowAt(int p0) { }
        public virtual void Refresh() { }
        public virtual void RemoveAt(int value, int p1) { }
        public virtual global::Keysight.XFramework.Presentation.CellPosition CurrentCell { get; set; }
        public virtual global::System.EventHandler<dynamic> DeleteAction { get; set; }
        public virtual bool IsVisible { get; set; }
        public virtual global::Keysight.XFramework.Presentation.TableCollectionChangedNotifier ModelCollectionChangedNotifier { get; set; }
        public virtual global::Keysight.XFramework.Common.ValueModifier<global::Agilent.SA.Application.ResourceCatalog.LocalDataTableEx> Modifier { get; set; }
        public virtual global::System.EventHandler<dynamic> NewRowCommitAction { get; set; }
        public virtual global::System.Action<dynamic, dynamic, dynamic> NewRowInitializationAction { get; set; }
        public virtual global::System.Func<int> RowCountFunction { get; set; }
        public virtual global::System.Action UpdateResultSource { get; set; }
        public LocalDataTableEx() { }
    }
    public partial class LocalizationInformationContract
    {
        public LocalizationInformationContract() { }
    }
    public partial class MappedParameter
    {
        public MappedParameter(object data, object valuesInfo) { }
        public virtual dynamic GetParameter(string p0) => default;
        public virtual dynamic GetParameterArray(string p0) => default;
        public virtual dynamic ItemExists(dynamic acquistionTimeTag) => default;
        public virtual bool ItemExistsEnumTypeDictionary(dynamic sweepTypeRule) => default;
        public virtual bool ItemExistsEnumTypeList(dynamic sweepType) => default;
        public MappedParameter() { }
    }
    public enum RbwFilterBw
    {
        Auto = 0,
        BandwidthPoint6Db = 1,
        Impulse = 2,
        Is3dBJbw = 3,
        Is6dBBw = 4,
        IsBw3dB = 5,
        IsCispr6Bw = 6,
        Narrow = 7,
        Noise = 8,
        NonStandard = 9,
        Normal = 10,
    }
    public enum SelectedPulsesPart
    {
        All = 0,
        Barker = 1,
        DeviationCurve = 2,
        FallingEdge = 3,
        FrequencyPhaseAnalysis = 4,
        NegativeDeviation = 5,
        OnPart = 6,
        PositiveDeviation = 7,
        PulseToPulseAnalysis = 8,
        RippleAnalysis = 9,
        RisingEdge = 10,
        TopPart = 11,
        Zero = 12,
        Zone = 13,
    }
    public partial class SoftpanelResources
    {
        public static void AddImmediateActionValue(string p0, dynamic p1, dynamic p2, dynamic p3) { }
        public static void AddNumericValue(string p0, dynamic noUnits, dynamic averageHoldNumberPipe, global::System.Func<string> noteFunc, global::Keysight.XFramework.Common.ValuesInfo info, dynamic p5) { }
        public static void AddOnOffValue(string p0, dynamic averaging, dynamic p2, global::Keysight.XFramework.Common.ValuesInfo info) { }
        public static void AddValue(dynamic enumParamValue) { }
        public static string AbsoluteLimit { get; set; }
        public static string Ack { get; set; }
        public static dynamic AcqTime { get; set; }
        public static dynamic AcqTimeUnavailableWithSweep { get; set; }
        public static dynamic AcquisitionPoint { get; set; }
        public static dynamic AcquisitionTime { get; set; }
        public static dynamic Actions { get; set; }
        public static dynamic ActiveCC { get; set; }
        public static dynamic ActiveCCs { get; set; }
        public static dynamic ActiveChannels { get; set; }
        public static dynamic ActiveCodeDetectionThreshold { get; set; }
        public static string Add { get; set; }
        public static string AddMarkerHere { get; set; }
        public static string AddPowerMeterToList { get; set; }
        public static string AddSourceToList { get; set; }
        public static dynamic Advanced { get; set; }
        public static dynamic AdvancedBurstSlashSyncSetup { get; set; }
        public static dynamic AdvancedChannelLayerSetup { get; set; }
        public static dynamic AdvancedORFSModulationSetup { get; set; }
        public static dynamic AdvancedORFSSwitchingSetup { get; set; }
        public static dynamic AdvancedSetup { get; set; }
        public static dynamic AdvancedSyncSetup { get; set; }
        public static dynamic AdvancedTitle { get; set; }
        public static string AFSpectrum { get; set; }
        public static string AggrChanBw { get; set; }
        public static string Aggregation { get; set; }
        public static dynamic All { get; set; }
        public static string AllSignals { get; set; }
        public static dynamic Alpha { get; set; }
        public static dynamic AmpDroop { get; set; }
        public static string AmplitudeRange { get; set; }
        public static dynamic Amptd { get; set; }
        public static dynamic AMRejection { get; set; }
        public static string AnnotBar_AC { get; set; }
        public static string AnnotBar_Audio { get; set; }
        public static dynamic AnnotBar_BestClose { get; set; }
        public static string AnnotBar_BestWide { get; set; }
        public static string AnnotBar_DC { get; set; }
        public static string AnnotBar_ExtMixer { get; set; }
        public static dynamic AnnotBar_High { get; set; }
        public static dynamic AnnotBar_IfGain { get; set; }
        public static dynamic AnnotBar_IfGainHash { get; set; }
        public static string AnnotBar_IFIO1 { get; set; }
        public static string AnnotBar_IFIO2 { get; set; }
        public static string AnnotBar_IntPreamp { get; set; }
        public static string AnnotBar_IOnly { get; set; }
        public static string AnnotBar_IQ { get; set; }
        public static dynamic AnnotBar_Low { get; set; }
        public static string AnnotBar_QOnly { get; set; }
        public static string AnnotBar_Ref { get; set; }
        public static string AnnotBar_RF { get; set; }
        public static string AnnotBar_RF2 { get; set; }
        public static string AnnotBar_RF2Presel { get; set; }
        public static string AnnotBar_RFA1 { get; set; }
        public static string AnnotBar_RFA2 { get; set; }
        public static string AnnotBar_RFA3 { get; set; }
        public static string AnnotBar_RFB1 { get; set; }
        public static string AnnotBar_RFB2 { get; set; }
        public static string AnnotBar_RFB3 { get; set; }
        public static string AnnotBar_RFIO1 { get; set; }
        public static string AnnotBar_RFIO2 { get; set; }
        public static string AnnotBar_RFIOFD { get; set; }
        public static string AnnotBar_RFIOHD { get; set; }
        public static string AnnotBar_RFPresel { get; set; }
        public static string AnnotBar_UsbAndIntPreamp { get; set; }
        public static dynamic AntennaElementSpacing { get; set; }
        public static dynamic AntennaProperties { get; set; }
        public static dynamic ArbSetup { get; set; }
        public static dynamic ARFCN { get; set; }
        public static dynamic At { get; set; }
        public static dynamic AtSubcarrier { get; set; }
        public static dynamic Attenuation { get; set; }
        public static dynamic AttenuatorSummary { get; set; }
        public static string Auto { get; set; }
        public static string AutoCalcPerSlotParams { get; set; }
        public static dynamic AutoCouple { get; set; }
        public static dynamic AutoDetect { get; set; }
        public static dynamic AutoLevel { get; set; }
        public static string Autorange { get; set; }
        public static dynamic AutoSpaceRange { get; set; }
        public static dynamic AutoTune { get; set; }
        public static dynamic AvailableForFormatWithMultiMagLevel { get; set; }
        public static string AvailablePowerMeterList { get; set; }
        public static string AvailableSourceList { get; set; }
        public static dynamic Average { get; set; }
        public static dynamic AverageChipPhase { get; set; }
        public static dynamic AveragePower { get; set; }
        public static dynamic AverageTypeLong { get; set; }
        public static dynamic Averaging { get; set; }
        public static string AvgBurst { get; set; }
        public static string AvgBurstPower { get; set; }
        public static string AvgHoldPipe { get; set; }
        public static dynamic BackInstructions { get; set; }
        public static dynamic Band { get; set; }
        public static dynamic BandFormat { get; set; }
        public static string BandWidth2 { get; set; }
        public static dynamic Bandwidth5MHz { get; set; }
        public static dynamic Bandwidth600kHz { get; set; }
        public static string BasicGraphs { get; set; }
        public static dynamic BbiqCableCalIBarPort { get; set; }
        public static dynamic BbiqCableCalIPort { get; set; }
        public static dynamic BbiqCableCalQBarPort { get; set; }
        public static dynamic BbiqCableCalQPort { get; set; }
        public static dynamic BbiqIsolationCal { get; set; }
        public static dynamic BbiqProbeCalActiveAdapter113x { get; set; }
        public static dynamic BbiqProbeCalActiveAdapter1153 { get; set; }
        public static dynamic BbiqProbeCalActiveIPort113x { get; set; }
        public static dynamic BbiqProbeCalActiveIPort1153 { get; set; }
        public static dynamic BbiqProbeCalActiveQPort113x { get; set; }
        public static dynamic BbiqProbeCalActiveQPort1153 { get; set; }
        public static dynamic BbiqProbeCalIBarPort { get; set; }
        public static dynamic BbiqProbeCalIPort { get; set; }
        public static dynamic BbiqProbeCalPassiveAdapter { get; set; }
        public static dynamic BbiqProbeCalQBarPort { get; set; }
        public static dynamic BbiqProbeCalQPort { get; set; }
        public static string Beamchange { get; set; }
        public static string BeamChange1 { get; set; }
        public static string Beamformed { get; set; }
        public static dynamic BitLowerCase { get; set; }
        public static dynamic BitRate { get; set; }
        public static string BitsUnit { get; set; }
        public static string BssColor { get; set; }
        public static dynamic BT { get; set; }
        public static dynamic BTChannelHigh { get; set; }
        public static dynamic BTChannelHighLE { get; set; }
        public static dynamic BTChannelMid { get; set; }
        public static dynamic BTChannelMidLE { get; set; }
        public static string BurstInfo1 { get; set; }
        public static dynamic BurstInfoType { get; set; }
        public static dynamic BurstSearch { get; set; }
        public static dynamic BurstSyncWithSlash { get; set; }
        public static dynamic BurstWidth { get; set; }
        public static string BW { get; set; }
        public static dynamic Bypass { get; set; }
        public static dynamic CableCalibrate1 { get; set; }
        public static string Cancel { get; set; }
        public static dynamic CaptureTimeDiagram { get; set; }
        public static dynamic Carrier { get; set; }
        public static dynamic CarrierAtFormat { get; set; }
        public static dynamic CarrierConfigPresets { get; set; }
        public static dynamic CarrierConfigration { get; set; }
        public static dynamic CarrierDrift_FreqOffset { get; set; }
        public static dynamic CarrierDrift_ICFT { get; set; }
        public static dynamic CarrierInterval { get; set; }
        public static dynamic CarrierPower { get; set; }
        public static dynamic CarrierPreset { get; set; }
        public static dynamic Carriers { get; set; }
        public static string CarrierSuppression { get; set; }
        public static string CarrierUnits { get; set; }
        public static string Cbw { get; set; }
        public static string CC0 { get; set; }
        public static string CC1 { get; set; }
        public static string CC2 { get; set; }
        public static string CC3 { get; set; }
        public static string CC4 { get; set; }
        public static dynamic Center { get; set; }
        public static dynamic Center26ToneRu { get; set; }
        public static string CenterLong { get; set; }
        public static dynamic CFL { get; set; }
        public static string Channel { get; set; }
        public static dynamic ChannelBwAbbr { get; set; }
        public static dynamic ChannelByChannel { get; set; }
        public static dynamic ChannelCondition { get; set; }
        public static dynamic ChannelLayer { get; set; }
        public static dynamic ChannelProfile { get; set; }
        public static dynamic Chip { get; set; }
        public static string ChipClockError { get; set; }
        public static dynamic ChipPhase { get; set; }
        public static dynamic ChipPower { get; set; }
        public static dynamic ChipRate { get; set; }
        public static dynamic ChipsUnit { get; set; }
        public static string Cispr { get; set; }
        public static dynamic ClearAllTraces { get; set; }
        public static dynamic ClearAndWrite { get; set; }
        public static string ClickCounted { get; set; }
        public static string ClickRate { get; set; }
        public static string ClickRateUserDefined { get; set; }
        public static string ClicksGtLq { get; set; }
        public static dynamic ClockError { get; set; }
        public static dynamic CloseInstructions { get; set; }
        public static dynamic CodeDomainError { get; set; }
        public static dynamic CodeDomainPower { get; set; }
        public static dynamic CodeNumber { get; set; }
        public static string Coding { get; set; }
        public static dynamic ColorAdjust { get; set; }
        public static string Combination600ms { get; set; }
        public static dynamic CombinedLimit { get; set; }
        public static dynamic Common { get; set; }
        public static string CommonPilotError { get; set; }
        public static dynamic CompensateChanFreqResponse { get; set; }
        public static dynamic Compensation { get; set; }
        public static string Completed { get; set; }
        public static dynamic CompleteInstructions { get; set; }
        public static dynamic ComponentCarrier { get; set; }
        public static dynamic Composite { get; set; }
        public static string CompositeIncludeExcludeAllHeader { get; set; }
        public static dynamic Configuration { get; set; }
        public static dynamic ConfigureWindows { get; set; }
        public static dynamic ConnectInstrToCal { get; set; }
        public static dynamic CopyCCTo { get; set; }
        public static dynamic Correction { get; set; }
        public static dynamic CorrectionFormat { get; set; }
        public static dynamic CorrectionsTitle { get; set; }
        public static dynamic CorrectionTrace { get; set; }
        public static string Counted { get; set; }
        public static dynamic Counter { get; set; }
        public static dynamic Couple { get; set; }
        public static dynamic CoupledTo { get; set; }
        public static dynamic Cpich { get; set; }
        public static dynamic CpLengthMode { get; set; }
        public static string Crc { get; set; }
        public static dynamic Cumulative { get; set; }
        public static dynamic CumulativeStatsColumnVisibility { get; set; }
        public static dynamic CumulativeStatsColumnVisibilityOneLine { get; set; }
        public static dynamic Current { get; set; }
        public static dynamic CurrentScanRange { get; set; }
        public static dynamic CurrentStatsColumnVisibility { get; set; }
        public static dynamic CurrentStatsColumnVisibilityOneLine { get; set; }
        public static dynamic Custom { get; set; }
        public static dynamic Data { get; set; }
        public static string DataEVM { get; set; }
        public static dynamic DataRateTwoLine { get; set; }
        public static dynamic DataRegFormat { get; set; }
        public static dynamic Db { get; set; }
        public static string DBFS { get; set; }
        public static string dBm { get; set; }
        public static string DbmPerHz { get; set; }
        public static string DbPerDecade { get; set; }
        public static string DbPerOctave { get; set; }
        public static string dBUnit { get; set; }
        public static dynamic DbWithoutBrackets { get; set; }
        public static string Dcm { get; set; }
        public static dynamic Decades { get; set; }
        public static dynamic Default { get; set; }
        public static dynamic Degree { get; set; }
        public static string Delete { get; set; }
        public static string DeleteAllMasksConfirmation { get; set; }
        public static string DeleteMaskConfirmation { get; set; }
        public static dynamic DeltaFromLimit { get; set; }
        public static dynamic DeltaFromReference { get; set; }
        public static dynamic deltaLimit { get; set; }
        public static dynamic DeltaToLimitColHeader { get; set; }
        public static dynamic Demod { get; set; }
        public static string DemodBits { get; set; }
        public static string DemodWaveform { get; set; }
        public static dynamic DensityView { get; set; }
        public static global::System.Func<string> DetectionThreshold { get; set; }
        public static dynamic DetectionThresholdReference { get; set; }
        public static dynamic Detector { get; set; }
        public static dynamic DetN { get; set; }
        public static dynamic Differential { get; set; }
        public static string DiscreteOriginal { get; set; }
        public static dynamic DisplayLine { get; set; }
        public static dynamic DisplayWeightsInRealImag { get; set; }
        public static dynamic Distribution { get; set; }
        public static dynamic DisturbanceListTitle { get; set; }
        public static dynamic DiversityTimeErr { get; set; }
        public static dynamic DoingPortCal { get; set; }
        public static string Doppler { get; set; }
        public static dynamic DpchEdpchConfig { get; set; }
        public static dynamic DpdchBeta { get; set; }
        public static dynamic DragCircle { get; set; }
        public static string DragMarker { get; set; }
        public static dynamic DtxBurstDetect { get; set; }
        public static dynamic DualGraph0 { get; set; }
        public static string Duration { get; set; }
        public static dynamic DutInputRF { get; set; }
        public static dynamic DutInputRFLSB { get; set; }
        public static dynamic DutLO { get; set; }
        public static dynamic DutOutputIF { get; set; }
        public static dynamic DwellTime { get; set; }
        public static dynamic Edit11axRmsEvmLimit { get; set; }
        public static dynamic EditCorrectionGroup { get; set; }
        public static dynamic EditCorrectionTitle { get; set; }
        public static dynamic EditCorSettings { get; set; }
        public static dynamic EditLimit { get; set; }
        public static dynamic EditLimitSettings { get; set; }
        public static dynamic EditNBIoTChannelsTitle { get; set; }
        public static dynamic EditUserMappingTitle { get; set; }
        public static dynamic EDpdchBeta { get; set; }
        public static dynamic Else { get; set; }
        public static dynamic Emitter { get; set; }
        public static string ENR { get; set; }
        public static dynamic ErrorLc { get; set; }
        public static dynamic ErrorVectorTime { get; set; }
        public static dynamic ETC1Attributes { get; set; }
        public static dynamic ETC2Attributes { get; set; }
        public static string ETCAttributesHeader { get; set; }
        public static dynamic EVM { get; set; }
        public static dynamic EvmLimits { get; set; }
        public static dynamic EvmSpectrum { get; set; }
        public static string EvmVsCarrier { get; set; }
        public static string EvmVsChip { get; set; }
        public static dynamic EvmVsSymbol { get; set; }
        public static string ExceededLimit { get; set; }
        public static string Ext1 { get; set; }
        public static string Ext2 { get; set; }
        public static string Ext3 { get; set; }
        public static string Extended { get; set; }
        public static dynamic ExtendFreqLockRange { get; set; }
        public static dynamic ExternalMixerPanelTitle { get; set; }
        public static dynamic ExtMixerSetupSummary { get; set; }
        public static string ExtStreams { get; set; }
        public static string Fast { get; set; }
        public static dynamic FastAverage { get; set; }
        public static dynamic FastAverageUpdateRate { get; set; }
        public static dynamic FeatureOnlyAvailableWhenMeasMethodIsSingleOffset { get; set; }
        public static dynamic FeatureOnlyAvailableWhenMeasMethodIsSwept { get; set; }
        public static string FecCode { get; set; }
        public static dynamic FFT { get; set; }
        public static dynamic FileFormat { get; set; }
        public static dynamic Filter { get; set; }
        public static dynamic FilterAlpha { get; set; }
        public static dynamic Filters { get; set; }
        public static dynamic FMTSetupTitle { get; set; }
        public static dynamic Format { get; set; }
        public static dynamic Freq { get; set; }
        public static dynamic FreqChannelTitle { get; set; }
        public static dynamic FreqError { get; set; }
        public static string FreqHz { get; set; }
        public static dynamic FreqLine { get; set; }
        public static string FreqList { get; set; }
        public static string FreqMHz { get; set; }
        public static dynamic Frequency { get; set; }
        public static string FrequencyError { get; set; }
        public static string FrequencyRange { get; set; }
        public static dynamic FULCENTER { get; set; }
        public static dynamic FULHIGH { get; set; }
        public static dynamic Full { get; set; }
        public static dynamic FullFrameModNotAvailWhenSweptOrSingleOffset { get; set; }
        public static dynamic FULLOW { get; set; }
        public static dynamic Gain { get; set; }
        public static dynamic Gate { get; set; }
        public static dynamic GateSettings { get; set; }
        public static string GateTitle { get; set; }
        public static string Gid { get; set; }
        public static string GiLtfSize { get; set; }
        public static dynamic Global { get; set; }
        public static dynamic GoToRowClippedTo { get; set; }
        public static dynamic Graph { get; set; }
        public static dynamic Graphs { get; set; }
        public static string GreaterThan10msto20ms { get; set; }
        public static string GreaterThan20ms { get; set; }
        public static string GreaterThanLq { get; set; }
        public static string GreaterThanLqPercent { get; set; }
        public static string GroupId { get; set; }
        public static dynamic Here { get; set; }
        public static string HeSigA { get; set; }
        public static string HeSigB { get; set; }
        public static string HeSigBCommonField { get; set; }
        public static dynamic HighpassFilterAbbr { get; set; }
        public static string Histograms { get; set; }
        public static string HP8560E { get; set; }
        public static string HP8561E { get; set; }
        public static string HP8562E { get; set; }
        public static string HP8563E { get; set; }
        public static string HP8564E { get; set; }
        public static string HP8565E { get; set; }
        public static string HP8566A { get; set; }
        public static string HP8566B { get; set; }
        public static string HP8568A { get; set; }
        public static string HP8568B { get; set; }
        public static dynamic Hspa { get; set; }
        public static dynamic HspaPlus { get; set; }
        public static string HtLength { get; set; }
        public static string HtSig { get; set; }
        public static dynamic Hz { get; set; }
        public static dynamic I { get; set; }
        public static dynamic IncludeHeader { get; set; }
        public static dynamic InfoBw { get; set; }
        public static dynamic Inner { get; set; }
        public static dynamic InputOutputPreset { get; set; }
        public static dynamic InputZ { get; set; }
        public static string IntCal { get; set; }
        public static string IntegNoiseAnnot { get; set; }
        public static string InternalCal { get; set; }
        public static dynamic IntvlToNext { get; set; }
        public static dynamic IProbe { get; set; }
        public static string IQ { get; set; }
        public static dynamic IqBranch { get; set; }
        public static dynamic IqCombined { get; set; }
        public static dynamic IQComp { get; set; }
        public static dynamic IqComp1 { get; set; }
        public static dynamic IqErrorMetrics { get; set; }
        public static string IQGainImbalance { get; set; }
        public static dynamic IqGainInbalanceTwoLine { get; set; }
        public static dynamic IqMeasSpectrum { get; set; }
        public static dynamic IqMeasTimeConst { get; set; }
        public static dynamic IqMeasTimeIEye { get; set; }
        public static dynamic IqMeasTimeImag { get; set; }
        public static string IqMeasTimeIQ { get; set; }
        public static dynamic IqMeasTimeQEye { get; set; }
        public static dynamic IqMeasTimeReal { get; set; }
        public static string IQMeasuredPolar { get; set; }
        public static dynamic IqMeasuredPolarVector { get; set; }
        public static dynamic IQOffset { get; set; }
        public static string IQOriginOffset { get; set; }
        public static string IqPolarMetrics { get; set; }
        public static dynamic IqQuadratureError { get; set; }
        public static string IqQuadratureSkew { get; set; }
        public static dynamic IqRefSpectrum { get; set; }
        public static dynamic IqRefTimeConst { get; set; }
        public static dynamic IqRefTimeIEye { get; set; }
        public static dynamic IqRefTimeImag { get; set; }
        public static dynamic IqRefTimeIQ { get; set; }
        public static dynamic IqRefTimeQEye { get; set; }
        public static dynamic IqRefTimeReal { get; set; }
        public static dynamic IQSetupTitle { get; set; }
        public static dynamic IQSymbolPolarVector { get; set; }
        public static string IqTimeSkew { get; set; }
        public static dynamic IqTimeSkewError { get; set; }
        public static dynamic ISetup { get; set; }
        public static string KChipsEvm { get; set; }
        public static dynamic LastCalibration { get; set; }
        public static dynamic Layer { get; set; }
        public static string LdpcExtraSymbol { get; set; }
        public static string LdpcExtraSymbolSegment { get; set; }
        public static dynamic LED_Note_PriorState { get; set; }
        public static dynamic Left { get; set; }
        public static string LeftAfSpectrumOneLine { get; set; }
        public static string LeftMetrics { get; set; }
        public static string LeftWaveform { get; set; }
        public static dynamic LegacyCompat { get; set; }
        public static string Length { get; set; }
        public static string LessThan10ms { get; set; }
        public static string LessThanOrEqual10ms { get; set; }
        public static string Level { get; set; }
        public static dynamic LicensesUsed { get; set; }
        public static string Light { get; set; }
        public static dynamic Limit { get; set; }
        public static dynamic LimitFailAnnotation { get; set; }
        public static dynamic LimitFormat { get; set; }
        public static dynamic LimitMarginFailAnnotation { get; set; }
        public static dynamic LimitPassAnnotation { get; set; }
        public static dynamic Limits { get; set; }
        public static dynamic LimitsSetup { get; set; }
        public static dynamic LISNOFF { get; set; }
        public static dynamic Lnp { get; set; }
        public static dynamic LO { get; set; }
        public static dynamic LockAndLO { get; set; }
        public static string LogPower { get; set; }
        public static dynamic LogPwrAvg { get; set; }
        public static dynamic LongFormatMuSigAInfo { get; set; }
        public static dynamic LongFormatMuSigBInfo { get; set; }
        public static dynamic LongFormatSuSigAInfo { get; set; }
        public static string LossComp { get; set; }
        public static dynamic Lower { get; set; }
        public static dynamic LowerAdjacent { get; set; }
        public static string LowerLimit { get; set; }
        public static dynamic Lowermost { get; set; }
        public static dynamic LowpassFilterAbbr { get; set; }
        public static string Lq { get; set; }
        public static string LSig { get; set; }
        public static dynamic M { get; set; }
        public static string MagError { get; set; }
        public static dynamic MagnitudeError { get; set; }
        public static dynamic Man { get; set; }
        public static dynamic Manual { get; set; }
        public static dynamic Mark { get; set; }
        public static dynamic MarkDuplicatesTitle { get; set; }
        public static string MarkedSignals { get; set; }
        public static string Marker { get; set; }
        public static string MarkerBit { get; set; }
        public static string MarkerChipDeltaTime { get; set; }
        public static string MarkerChipTime { get; set; }
        public static dynamic MarkerCodeDeltaNumber { get; set; }
        public static dynamic MarkerCodeNumber { get; set; }
        public static string MarkerDeltaBit { get; set; }
        public static string MarkerDeltaTime { get; set; }
        public static dynamic MarkerDeltaXValue { get; set; }
        public static dynamic MarkerFunction { get; set; }
        public static dynamic MarkerMeasZeroSpan { get; set; }
        public static dynamic Markers { get; set; }
        public static dynamic MarkerShort { get; set; }
        public static dynamic MarkerSlotDeltaTime { get; set; }
        public static dynamic MarkerSlotTime { get; set; }
        public static string MarkerSymbolDeltaTime { get; set; }
        public static string MarkerSymbolTime { get; set; }
        public static string MarkerTable { get; set; }
        public static string MarkerTime { get; set; }
        public static dynamic MarkerTo { get; set; }
        public static dynamic MarkerTrace { get; set; }
        public static dynamic MarkerXValue { get; set; }
        public static dynamic Math { get; set; }
        public static dynamic Max { get; set; }
        public static string MaxAvg { get; set; }
        public static string MaxHold { get; set; }
        public static dynamic Maximum { get; set; }
        public static dynamic MaxPwr { get; set; }
        public static string MCBTSClass { get; set; }
        public static string Mcs { get; set; }
        public static dynamic MeanPower { get; set; }
        public static string MeanPowerSrs1 { get; set; }
        public static string MeanPowerSrs2 { get; set; }
        public static dynamic MeanTransmitPower { get; set; }
        public static dynamic MeasDisplay { get; set; }
        public static dynamic MeasIntvl { get; set; }
        public static dynamic MeasPreset { get; set; }
        public static dynamic MeasResult { get; set; }
        public static dynamic MeasSetup { get; set; }
        public static dynamic MeasSetupSummaryTable { get; set; }
        public static dynamic MeasSetupSummaryTableTitle { get; set; }
        public static dynamic MeasSetupTitle { get; set; }
        public static dynamic MeasStandard { get; set; }
        public static dynamic MeasTime { get; set; }
        public static dynamic MeasureAtMarkerSingle { get; set; }
        public static string Measured { get; set; }
        public static string Measured2 { get; set; }
        public static string MeasurementReport { get; set; }
        public static string Measuring { get; set; }
        public static string MessagePower { get; set; }
        public static string Metrics { get; set; }
        public static dynamic MHzFormatSigInfo { get; set; }
        public static dynamic MichCodeNumber { get; set; }
        public static dynamic MicrowavePath { get; set; }
        public static string Mil { get; set; }
        public static string MinAvg { get; set; }
        public static dynamic Minimum { get; set; }
        public static dynamic MixerPath { get; set; }
        public static dynamic MixerPresetsTitle { get; set; }
        public static dynamic ModAccuracy { get; set; }
        public static dynamic ModAndSwNotAvailWhenSwept { get; set; }
        public static dynamic ModScheme { get; set; }
        public static string Modulation { get; set; }
        public static dynamic ModulationFormat { get; set; }
        public static dynamic ModulationFormatTwoLines { get; set; }
        public static dynamic Mono { get; set; }
        public static string MonoAfSpectrumOneLine { get; set; }
        public static string MonoMetrics { get; set; }
        public static string MonoWaveform { get; set; }
        public static dynamic MoveMarker { get; set; }
        public static dynamic Mpx { get; set; }
        public static string MPXAfSpectrumOneLine { get; set; }
        public static dynamic MPXMetrics { get; set; }
        public static string MPXWaveform { get; set; }
        public static dynamic MsrCarrierPresetTC4Preset { get; set; }
        public static dynamic MultiCarrierFilter { get; set; }
        public static dynamic MultiChannelEstimator { get; set; }
        public static dynamic MuSigAFields { get; set; }
        public static string MuSu { get; set; }
        public static dynamic Names { get; set; }
        public static dynamic NarrowerFilterStopBand { get; set; }
        public static string NdpIndication { get; set; }
        public static dynamic NextInstructions { get; set; }
        public static dynamic NfigDutLORowHeader { get; set; }
        public static dynamic NfigSysdownconvLORowHeader { get; set; }
        public static dynamic No { get; set; }
        public static dynamic NoData { get; set; }
        public static dynamic NoFilesFoundFormat { get; set; }
        public static dynamic NoiseFactor { get; set; }
        public static dynamic NoiseFigure { get; set; }
        public static dynamic None { get; set; }
        public static dynamic NoneWithBrackets { get; set; }
        public static dynamic Norm { get; set; }
        public static dynamic Normal { get; set; }
        public static dynamic Normalize { get; set; }
        public static string NotAvailable { get; set; }
        public static dynamic NotAvailableInBBIQMessage { get; set; }
        public static dynamic NotAvailableInLongMode { get; set; }
        public static dynamic NotAvailableUnlessBBIQMessage { get; set; }
        public static string NotSnd { get; set; }
        public static dynamic NsOutput { get; set; }
        public static string Nsts { get; set; }
        public static dynamic NumberOfAntennaElements { get; set; }
        public static string NumberofHeLtfSymbols { get; set; }
        public static string NumberofHeSigBSymbolsOrMuMimoUsers { get; set; }
        public static dynamic NumberOfScans { get; set; }
        public static string NumericResults { get; set; }
        public static dynamic Occured { get; set; }
        public static dynamic Octaves { get; set; }
        public static dynamic OfdmDataBurstInfo { get; set; }
        public static string OfdmEvmMetrics { get; set; }
        public static dynamic OfdmHtSigInfo { get; set; }
        public static dynamic OfdmLSigInfo { get; set; }
        public static dynamic OfdmTvhtSigAInfo { get; set; }
        public static dynamic OfdmTvhtSigBInfo { get; set; }
        public static dynamic OfdmVhtSigAInfo { get; set; }
        public static dynamic OfdmVhtSigBInfo { get; set; }
        public static string Off { get; set; }
        public static string OffPower { get; set; }
        public static dynamic Offset { get; set; }
        public static dynamic OffsetFrequency { get; set; }
        public static dynamic OffsetGreaterThan1MHz { get; set; }
        public static dynamic OffsetLessThanOrEqualTo1MHz { get; set; }
        public static string On { get; set; }
        public static dynamic Outer { get; set; }
        public static dynamic OverdriveWithMechAtten { get; set; }
        public static dynamic OverdrivewithMechAttenOneLine { get; set; }
        public static string OverloadOccured { get; set; }
        public static string PAID { get; set; }
        public static string ParameterSet { get; set; }
        public static string Parity { get; set; }
        public static string PCL { get; set; }
        public static dynamic PCold { get; set; }
        public static dynamic Peak { get; set; }
        public static string PeakBurstPower { get; set; }
        public static dynamic PeakCde { get; set; }
        public static string PeakEVM { get; set; }
        public static string PeakMagError1 { get; set; }
        public static string PeakPhaseError { get; set; }
        public static string PeakRmsUnusedToneError { get; set; }
        public static dynamic PeakSearchConfig { get; set; }
        public static dynamic PeakSearchTitle2 { get; set; }
        public static string PeakToAvgPwrRatio { get; set; }
        public static string PeDisambiguity { get; set; }
        public static dynamic PercentOf { get; set; }
        public static string PercentUnit { get; set; }
        public static string PeriodicSync { get; set; }
        public static dynamic Phase { get; set; }
        public static dynamic PhaseDiscontinuity { get; set; }
        public static string PhaseError { get; set; }
        public static dynamic PhaseNoiseOptimization { get; set; }
        public static dynamic PhNoiseOpt_Balanced { get; set; }
        public static string PhNoiseOpt_BestSpurs { get; set; }
        public static dynamic PHot { get; set; }
        public static dynamic PichCodeNumber { get; set; }
        public static dynamic Pilot { get; set; }
        public static string PilotEVM { get; set; }
        public static dynamic Points { get; set; }
        public static dynamic Port { get; set; }
        public static dynamic Position { get; set; }
        public static string Power { get; set; }
        public static dynamic Power_Freq { get; set; }
        public static dynamic Power_Mod { get; set; }
        public static string PowerAndPhase { get; set; }
        public static dynamic PowerBoostNormalize { get; set; }
        public static dynamic PowerMeter { get; set; }
        public static dynamic PowerMeterConfigSingleLine { get; set; }
        public static string PowerRMS { get; set; }
        public static dynamic PowerVsTime { get; set; }
        public static dynamic PrachPower { get; set; }
        public static dynamic PrachPwr { get; set; }
        public static string PreambleFreqError { get; set; }
        public static string PreamblePower { get; set; }
        public static dynamic PreDefinedControlChannel { get; set; }
        public static string PrefecPaddingFactor { get; set; }
        public static dynamic PreselCenter { get; set; }
        public static dynamic Press { get; set; }
        public static dynamic Properties { get; set; }
        public static dynamic PulseNlfmManualCoefsDisabledMessageOrder { get; set; }
        public static dynamic PulseNlfmManualCoefsDisabledMessageRef { get; set; }
        public static dynamic PulseNlfmNormalizationTimeDisabledMessage { get; set; }
        public static dynamic PulseRasterNoDataAdvisoryMessage { get; set; }
        public static dynamic PulseRasterSelectionAdvisoryMessage { get; set; }
        public static dynamic PulseTableColumnVisibility { get; set; }
        public static dynamic PulseTableColumnVisibilityOneLine { get; set; }
        public static dynamic PvtTrace { get; set; }
        public static dynamic PvtView { get; set; }
        public static dynamic PwrAvg { get; set; }
        public static dynamic PxiLineFormat { get; set; }
        public static dynamic Q { get; set; }
        public static dynamic QProbe { get; set; }
        public static dynamic QRange { get; set; }
        public static dynamic QSetup { get; set; }
        public static string QuadratureSkew { get; set; }
        public static dynamic RadioFormatInfo { get; set; }
        public static dynamic RadioStandardPresetsMessage { get; set; }
        public static dynamic RadioStd { get; set; }
        public static string RampDown { get; set; }
        public static string RampUp { get; set; }
        public static dynamic Range { get; set; }
        public static dynamic RangeFormat { get; set; }
        public static dynamic RangeSettings { get; set; }
        public static dynamic Raster { get; set; }
        public static string Rate { get; set; }
        public static dynamic RawDemodWaveform { get; set; }
        public static string RawMainTime { get; set; }
        public static dynamic RbwVbwReadBack { get; set; }
        public static dynamic Rds { get; set; }
        public static dynamic Rds_Stereo { get; set; }
        public static dynamic RdsRbds { get; set; }
        public static dynamic RecallFrom { get; set; }
        public static string RecordingDisplayNotUpdating { get; set; }
        public static dynamic Ref { get; set; }
        public static string RefCarPSD { get; set; }
        public static string RefCarPwr { get; set; }
        public static dynamic RefCarr { get; set; }
        public static string RefCarrier { get; set; }
        public static string Reference { get; set; }
        public static dynamic ReferenceCarrierPower { get; set; }
        public static dynamic ReferenceFilter { get; set; }
        public static string ReferenceMarker { get; set; }
        public static dynamic ReferencePower { get; set; }
        public static string RefLevel { get; set; }
        public static dynamic RefSym { get; set; }
        public static dynamic Register { get; set; }
        public static dynamic Rel { get; set; }
        public static dynamic RelativeLimit { get; set; }
        public static dynamic Remaining { get; set; }
        public static string RemeasureAll { get; set; }
        public static dynamic ReportEVMInDB { get; set; }
        public static dynamic ReportRelativePowerLevels { get; set; }
        public static dynamic ResBw { get; set; }
        public static dynamic ResBw1 { get; set; }
        public static dynamic ResBw2 { get; set; }
        public static dynamic ResBw3 { get; set; }
        public static dynamic ResBw4 { get; set; }
        public static dynamic ResBw5 { get; set; }
        public static dynamic ResBw6 { get; set; }
        public static string Reserved { get; set; }
        public static string ResidualFMAnnot { get; set; }
        public static dynamic Resources { get; set; }
        public static dynamic RestoreDefaults1 { get; set; }
        public static dynamic Result { get; set; }
        public static dynamic ResultFormatUERSWeights { get; set; }
        public static dynamic ResultMetrics { get; set; }
        public static dynamic ResultTable { get; set; }
        public static dynamic ResumeScan { get; set; }
        public static dynamic RF { get; set; }
        public static dynamic RFBW { get; set; }
        public static string RFBWCenter { get; set; }
        public static string RfEnvelope { get; set; }
        public static dynamic RFIO { get; set; }
        public static dynamic RFPower { get; set; }
        public static dynamic RfSpectrum { get; set; }
        public static dynamic Rho { get; set; }
        public static dynamic RhoCaptureDiagramMessage { get; set; }
        public static dynamic Right { get; set; }
        public static string RightAfSpectrumOneLine { get; set; }
        public static string RightMetrics { get; set; }
        public static string RightWaveform { get; set; }
        public static dynamic RlbcSettings { get; set; }
        public static string RMSEVM { get; set; }
        public static string RMSMagError { get; set; }
        public static string RMSPhaseError { get; set; }
        public static dynamic RmsUpperCase { get; set; }
        public static dynamic RrcFilter { get; set; }
        public static dynamic Ru { get; set; }
        public static dynamic Ru242 { get; set; }
        public static dynamic RuAllocation { get; set; }
        public static dynamic RuSize { get; set; }
        public static dynamic SamplePoints { get; set; }
        public static dynamic SaveAs { get; set; }
        public static dynamic SaveAs_Slider { get; set; }
        public static dynamic SBLeft { get; set; }
        public static dynamic SBRight { get; set; }
        public static string ScalePerDiv { get; set; }
        public static string Scan { get; set; }
        public static dynamic ScanningForUsbDrives { get; set; }
        public static string ScanSearch { get; set; }
        public static string ScanSearchMeasure { get; set; }
        public static dynamic ScanTime { get; set; }
        public static dynamic Scatter { get; set; }
        public static dynamic SCcpchCodeNumber { get; set; }
        public static dynamic SCcpchSymbolRate { get; set; }
        public static dynamic ScpilcSettings { get; set; }
        public static dynamic ScrambleCode { get; set; }
        public static dynamic ScrambleCodeOffsetAnnot { get; set; }
        public static dynamic ScrambleCodePriAnnot { get; set; }
        public static string Search { get; set; }
        public static string SearchMeasure { get; set; }
        public static string Section1MaxPointToUpperLimit { get; set; }
        public static string Section1MinPointToLowerLimit { get; set; }
        public static string Section2MaxPointToUpperLimit { get; set; }
        public static string Section2MinPointToLowerLimit { get; set; }
        public static dynamic Segment { get; set; }
        public static dynamic SegmentShort { get; set; }
        public static dynamic Select { get; set; }
        public static dynamic SelectedDisturbance { get; set; }
        public static string SelectedMarker { get; set; }
        public static string SelectedPowerMeter { get; set; }
        public static dynamic SelectedPulses { get; set; }
        public static string SelectedSource { get; set; }
        public static dynamic SelectedWindow { get; set; }
        public static dynamic SelectSource { get; set; }
        public static string SeparationOfClickLt200ms { get; set; }
        public static dynamic ServiceDiagnostics { get; set; }
        public static dynamic Set { get; set; }
        public static dynamic Settings { get; set; }
        public static dynamic SettingsTitle { get; set; }
        public static dynamic ShortFormatSigInfo { get; set; }
        public static string ShortGi { get; set; }
        public static dynamic ShowSource { get; set; }
        public static string Sig { get; set; }
        public static string SigA { get; set; }
        public static string SigBCompression { get; set; }
        public static string SigBDcm { get; set; }
        public static string SigBMcs { get; set; }
        public static string SignalInfo { get; set; }
        public static dynamic SignalPath { get; set; }
        public static dynamic SingleOffsetNotAvailWhenFullFrameMod { get; set; }
        public static dynamic Skew { get; set; }
        public static dynamic SlotAverage { get; set; }
        public static dynamic SlotEvm { get; set; }
        public static string SlotNumberSign { get; set; }
        public static dynamic SlotPhase { get; set; }
        public static dynamic SlotPhasePwrGraph { get; set; }
        public static dynamic SlotPhaseWPhase { get; set; }
        public static dynamic SlotPhaseWPwr { get; set; }
        public static dynamic SlotPower { get; set; }
        public static dynamic SlotPwr { get; set; }
        public static dynamic SlotSharp { get; set; }
        public static dynamic SlotsUnit { get; set; }
        public static dynamic SlotTitle { get; set; }
        public static dynamic SlotWidth { get; set; }
        public static dynamic SmallS { get; set; }
        public static string Smoothing { get; set; }
        public static string SmoothOriginal { get; set; }
        public static dynamic SnrMer { get; set; }
        public static dynamic SourceAmplitudeSetup { get; set; }
        public static string SourceArbAddWaveform { get; set; }
        public static dynamic SourceArbBasicControl { get; set; }
        public static dynamic SourceArbHeaderUtilities { get; set; }
        public static dynamic SourceArbInsertWaveform { get; set; }
        public static dynamic SourceArbInsertWaveformMessage { get; set; }
        public static string SourceArbReplaceSelectedWaveform { get; set; }
        public static string SourceArbSelectWaveform { get; set; }
        public static dynamic SourceArbWaveformSequences { get; set; }
        public static dynamic SourceArbWaveformUtilities { get; set; }
        public static string SourceBuildNewSequence { get; set; }
        public static string SourceEditSelectedSequence { get; set; }
        public static dynamic SourceFrequencySetup { get; set; }
        public static dynamic SourceInsertWaveformHelp { get; set; }
        public static dynamic SourceModulationSetup { get; set; }
        public static dynamic SourceMultiPackLicensed { get; set; }
        public static dynamic SourceMultiPackLicenseNotRequired { get; set; }
        public static dynamic SourcePreset { get; set; }
        public static dynamic SourceSelectWaveformHelp { get; set; }
        public static dynamic SourceSetupTableTitle { get; set; }
        public static dynamic SourceWaveformSelectedMessage { get; set; }
        public static string Span { get; set; }
        public static string SpatialReuse { get; set; }
        public static dynamic SpecStyle { get; set; }
        public static dynamic SpectralFlatnessResult { get; set; }
        public static string Spectrum { get; set; }
        public static dynamic SpectrumTrace { get; set; }
        public static string SpectrumView { get; set; }
        public static string SSB { get; set; }
        public static string SSBAvg { get; set; }
        public static dynamic Standard { get; set; }
        public static dynamic Start { get; set; }
        public static dynamic StartLevel { get; set; }
        public static dynamic StationId { get; set; }
        public static string Stbc { get; set; }
        public static dynamic Stepped { get; set; }
        public static string StereoAfSpectrumOneLine { get; set; }
        public static string StereoMetrics { get; set; }
        public static string StereoWaveform { get; set; }
        public static dynamic Stop { get; set; }
        public static dynamic StopLevel { get; set; }
        public static dynamic StopScan { get; set; }
        public static string Stream { get; set; }
        public static string StreamMarkBit1 { get; set; }
        public static string StreamMarkBit2 { get; set; }
        public static string SubBlock1BW { get; set; }
        public static string SubBlock2BW { get; set; }
        public static string SubBlockGap { get; set; }
        public static dynamic SubCarrierRange { get; set; }
        public static dynamic SubCarrierRangeTwoLine { get; set; }
        public static dynamic Subframe { get; set; }
        public static dynamic SuExtendedRangeSuSigAFields { get; set; }
        public static dynamic Sweep { get; set; }
        public static string SweepCapable { get; set; }
        public static dynamic SweepConfig { get; set; }
        public static dynamic SweepNumber { get; set; }
        public static dynamic SweptMetrics { get; set; }
        public static dynamic SweptNotAvailWhenModAndSwOrFullFrameMod { get; set; }
        public static string Switching { get; set; }
        public static dynamic Symbol { get; set; }
        public static dynamic SymbolAnalysis { get; set; }
        public static dynamic SymbolBoundary { get; set; }
        public static string SymbolClockError { get; set; }
        public static dynamic SymbolDespread { get; set; }
        public static dynamic SymbolEvmCompensation { get; set; }
        public static dynamic SymbolPower { get; set; }
        public static dynamic SymbolRate { get; set; }
        public static string SymbolsUnitFull { get; set; }
        public static dynamic SymbolUnit { get; set; }
        public static dynamic SymIntvl { get; set; }
        public static dynamic SymRate { get; set; }
        public static dynamic Sync { get; set; }
        public static dynamic SyncSlot { get; set; }
        public static dynamic SysDownconvIF { get; set; }
        public static dynamic SysDownconvLO { get; set; }
        public static string Tail { get; set; }
        public static string TCold { get; set; }
        public static dynamic tDPCH { get; set; }
        public static dynamic TEffective { get; set; }
        public static dynamic TestModel { get; set; }
        public static dynamic TestModel1 { get; set; }
        public static dynamic TestModel2 { get; set; }
        public static dynamic TestModel3 { get; set; }
        public static dynamic TestModel4 { get; set; }
        public static dynamic TestModel5 { get; set; }
        public static dynamic TestModel6 { get; set; }
        public static dynamic ThreeDashValueString { get; set; }
        public static string ThreeDB { get; set; }
        public static dynamic Threshold { get; set; }
        public static dynamic THsDpcch { get; set; }
        public static dynamic Time { get; set; }
        public static string TimeDomain { get; set; }
        public static dynamic TimeLine { get; set; }
        public static string TimeOffset { get; set; }
        public static string TimeRemaining { get; set; }
        public static dynamic TimeScaleFactor { get; set; }
        public static dynamic TimingEstimation { get; set; }
        public static dynamic TitleCableI { get; set; }
        public static dynamic TitleCableIBar { get; set; }
        public static dynamic TitleCableQ { get; set; }
        public static dynamic TitleCableQBar { get; set; }
        public static dynamic TitleIsolationCal { get; set; }
        public static dynamic TitleProbeI { get; set; }
        public static dynamic TitleProbeIBar { get; set; }
        public static dynamic TitleProbeQ { get; set; }
        public static dynamic TitleProbeQBar { get; set; }
        public static dynamic Tolerance { get; set; }
        public static dynamic TotalAttenAbove50 { get; set; }
        public static dynamic TotalAttenTo50 { get; set; }
        public static object TotalCarPwr { get; set; }
        public static string TotalChannelPower { get; set; }
        public static string TotalPowerSpectralDensity { get; set; }
        public static object TotalPSD { get; set; }
        public static string TotalTime { get; set; }
        public static string TouchMarker { get; set; }
        public static dynamic Trace { get; set; }
        public static dynamic TraceControl { get; set; }
        public static string TraceFormat { get; set; }
        public static dynamic TraceSettingsTable { get; set; }
        public static dynamic TraceSmoothing { get; set; }
        public static dynamic TrackingPeak { get; set; }
        public static string TrainingSeqHighlightedLabel { get; set; }
        public static dynamic TransducerUnitShort { get; set; }
        public static string TrendLines { get; set; }
        public static string Trigger { get; set; }
        public static dynamic TriggerbasedSigAFields { get; set; }
        public static dynamic TriggerDelay { get; set; }
        public static dynamic TunedRFLevel { get; set; }
        public static string TvhtSigA { get; set; }
        public static string TvhtSigB { get; set; }
        public static dynamic TxBeamforming { get; set; }
        public static string Txbf { get; set; }
        public static dynamic TxDiversityIqAxisRot { get; set; }
        public static string Txop { get; set; }
        public static string TxopDuration { get; set; }
        public static dynamic TxpMaxHoldMessage { get; set; }
        public static dynamic TxpMinHoldMessage { get; set; }
        public static string UlDl { get; set; }
        public static string UlUserPuschAutoSyncArray { get; set; }
        public static dynamic UnavailableUnlessEattenEnableMessage { get; set; }
        public static dynamic UnavailableWhenRFInputPortIsRFInput2 { get; set; }
        public static string Uncal { get; set; }
        public static string UncalShort { get; set; }
        public static string UncertResults { get; set; }
        public static string UnusedToneError { get; set; }
        public static dynamic Upper { get; set; }
        public static dynamic UpperAdjacent { get; set; }
        public static string UpperLimit { get; set; }
        public static dynamic Uppermost { get; set; }
        public static dynamic UsbPreampIntPreampAnnot { get; set; }
        public static dynamic UsbPreampOnlyAnnot { get; set; }
        public static dynamic User { get; set; }
        public static string UserCal { get; set; }
        public static string UserInformationSummary { get; set; }
        public static string Value { get; set; }
        public static dynamic VBWRBWRatioTitle { get; set; }
        public static string VhtSigA { get; set; }
        public static string VhtSigB { get; set; }
        public static string Voltage { get; set; }
        public static dynamic VoltAvg { get; set; }
        public static string Waterfall { get; set; }
        public static string WaterfallPvt { get; set; }
        public static string WaterfallRTPVT { get; set; }
        public static string WaterfallRTTrace { get; set; }
        public static dynamic WBDigitalBus { get; set; }
        public static dynamic Wcdma { get; set; }
        public static dynamic WeightDisplayMode { get; set; }
        public static dynamic Width { get; set; }
        public static dynamic WindowFormat { get; set; }
        public static dynamic WorstFrequency { get; set; }
        public static dynamic XScale { get; set; }
        public static dynamic Yes { get; set; }
        public static dynamic YFactor { get; set; }
        public static dynamic YScale { get; set; }
        public static dynamic ZoneSpectrum { get; set; }
        public static dynamic ZoomCenter { get; set; }
        public static dynamic ZoomedTrace { get; set; }
        public static dynamic ZoomSpan { get; set; }
        public static dynamic ZoomStart { get; set; }
        public static dynamic ZoomStop { get; set; }
        public static string ZoomSweep { get; set; }
        public SoftpanelResources() { }
        public partial class Methods
        {
            public static global::System.Func<string> ActiveChannels { get; set; }
            public static global::System.Func<string> AverageActiveCh { get; set; }
            public static global::System.Func<string> AverageInactiveCh { get; set; }
            public static global::System.Func<string> AvgCh { get; set; }
            public static global::System.Func<string> Comment { get; set; }
            public static global::System.Func<string> ControlPartBeta { get; set; }
            public static global::System.Func<string> ControlPartPower { get; set; }
            public static global::System.Func<string> DataPartBeta { get; set; }
            public static global::System.Func<string> Description { get; set; }
            public static global::System.Func<string> DpcchBeta { get; set; }
            public static global::System.Func<string> DpcchPower { get; set; }
            public static global::System.Func<string> DvbT { get; set; }
            public static global::System.Func<string> HsDpcchBeta { get; set; }
            public static global::System.Func<string> IAvgActiveCh { get; set; }
            public static global::System.Func<string> IAvgCh { get; set; }
            public static global::System.Func<string> IMaxCh { get; set; }
            public static global::System.Func<string> IMaxInactiveCh { get; set; }
            public static global::System.Func<string> MaxActiveCh { get; set; }
            public static global::System.Func<string> MaxCh { get; set; }
            public static global::System.Func<string> MaxInactiveCh { get; set; }
            public static global::System.Func<string> MinimumPeak { get; set; }
            public static global::System.Func<string> NextPeak { get; set; }
            public static global::System.Func<string> NextPeakLeft { get; set; }
            public static global::System.Func<string> NextPeakRight { get; set; }
            public static global::System.Func<string> NumberOfActiveCh { get; set; }
            public static global::System.Func<string> PeakSearch { get; set; }
            public static global::System.Func<string> Psch { get; set; }
            public static global::System.Func<string> QAvgActiveCh { get; set; }
            public static global::System.Func<string> QAvgCh { get; set; }
            public static global::System.Func<string> QMaxCh { get; set; }
            public static global::System.Func<string> QMaxInactiveCh { get; set; }
            public static global::System.Func<string> Ssch { get; set; }
            public static global::System.Func<string> ThreeGppLTE { get; set; }
            public static global::System.Func<string> ThreeGppWCDMA { get; set; }
            public static global::System.Func<string> TotalActiveCh { get; set; }
            public static global::System.Func<string> TotalPower { get; set; }
            public static global::System.Func<string> V5G { get; set; }
            public static global::System.Func<string> WLAN { get; set; }
            public static global::System.Func<string> Wlan_802_11_B160M { get; set; }
            public static global::System.Func<string> Wlan_802_11_B20M { get; set; }
            public static global::System.Func<string> Wlan_802_11_B40M { get; set; }
            public static global::System.Func<string> Wlan_802_11_B80M { get; set; }
            public static dynamic ActiveCarriers() => default;
            public static dynamic AddFromConnectionExpertList2Lines() => default;
            public static dynamic AddGpibSource() => default;
            public static dynamic AddInstalledUsbExtLO() => default;
            public static dynamic AddLanSource() => default;
            public static dynamic AdjustRangeForMinClip() => default;
            public static dynamic AdvancedLimitSetupTitle() => default;
            public static dynamic AdvancedSettingsTitle() => default;
            public static dynamic AdvancedSynchronizationTitle() => default;
            public static dynamic AllocationBreakPointCarrier() => default;
            public static dynamic AMChannelBW() => default;
            public static dynamic AmplDroop() => default;
            public static dynamic AmplitudeDroop() => default;
            public static dynamic AmPmOffs() => default;
            public static dynamic AmPmOffset() => default;
            public static dynamic AmPmOffsetSec() => default;
            public static dynamic AmPmOffsetSymb() => default;
            public static dynamic AnnotBar_PNO() => default;
            public static dynamic AnnotBar_PNOHash() => default;
            public static string AudioRange0() => default;
            public static string AudioRange1() => default;
            public static string AudioRange2() => default;
            public static string AudioRange3() => default;
            public static string AudioRange4() => default;
            public static string AutoNsNormalAnnot() => default;
            public static string AutoSnsAnnot() => default;
            public static dynamic AverageModeLong() => default;
            public static dynamic AverageNumberComplete() => default;
            public static dynamic AverageSetup() => default;
            public static dynamic BlockDiagram() => default;
            public static dynamic BTSClass() => default;
            public static dynamic BtsType() => default;
            public static dynamic BurstWidthAutoDetection() => default;
            public static dynamic BurstWidthAutoDetectionMessage() => default;
            public static dynamic BurstWidthAutoDetectionShort() => default;
            public static dynamic BurstWidthMessage() => default;
            public static dynamic CarrierBPF() => default;
            public static dynamic CarrierCenterToCenter() => default;
            public static dynamic CC() => default;
            public static dynamic ChannelPower() => default;
            public static dynamic ChannelType() => default;
            public static dynamic Compat() => default;
            public static dynamic CompositeAmpCor() => default;
            public static dynamic ControlChannelsInclude() => default;
            public static dynamic CoupleTo() => default;
            public static dynamic CurrentPosition() => default;
            public static dynamic DataRegFormat() => default;
            public static dynamic DBcPerHz() => default;
            public static dynamic Default() => default;
            public static dynamic DeleteHighlightedExtLO2Lines() => default;
            public static dynamic DeltaAdjacentPwr() => default;
            public static dynamic DeltaToLimitLine() => default;
            public static dynamic DigitalIFBwBw() => default;
            public static dynamic DisplayInSelectedWindow() => default;
            public static dynamic DistLevelEMeas() => default;
            public static dynamic DistLevelVsLimit() => default;
            public static dynamic DynamicRbw() => default;
            public static dynamic EditCorrTitle() => default;
            public static dynamic EditLimitTitle() => default;
            public static dynamic EDpcchBeta() => default;
            public static dynamic ENV216() => default;
            public static dynamic ErrorTrace() => default;
            public static dynamic ESH2Z5() => default;
            public static dynamic ESU1() => default;
            public static dynamic EutraParameters() => default;
            public static string ExceededLimit() => default;
            public static dynamic ExtLOAddressHeader() => default;
            public static dynamic ExtLOManufacturerHeader() => default;
            public static dynamic ExtLOModelHeader() => default;
            public static dynamic ExtLOSNHeader() => default;
            public static dynamic FilterAlphaNotAvailWhenMethodIsIbw() => default;
            public static dynamic FilterFftSummaryTable() => default;
            public static dynamic FilterFftSummaryTableTitle() => default;
            public static dynamic FMChannelBW() => default;
            public static dynamic FMDemodDeemphasis1() => default;
            public static dynamic FreqChanTitle() => default;
            public static dynamic FreqErr() => default;
            public static dynamic FreqIncr() => default;
            public static dynamic FreqSeparation() => default;
            public static string FrequencyDelta() => default;
            public static string FrequencyInitial() => default;
            public static dynamic FrequencyTimeEstimationTitle() => default;
            public static dynamic FSE() => default;
            public static dynamic FSP() => default;
            public static dynamic FSU() => default;
            public static dynamic GateEventsLimit() => default;
            public static dynamic GateSource() => default;
            public static dynamic GateTimeLimit() => default;
            public static dynamic HitTheAutoSettingsKeyToAutomaticallyDetermineTheMultiCarrBTSClass() => default;
            public static dynamic Hz() => default;
            public static dynamic I() => default;
            public static dynamic InBandParameters() => default;
            public static dynamic InnerOffsetLimitsTitle() => default;
            public static dynamic IpAddress() => default;
            public static dynamic IqOrigOffs() => default;
            public static dynamic kHz() => default;
            public static dynamic LeftToRight() => default;
            public static dynamic LISNControl() => default;
            public static dynamic LL() => default;
            public static dynamic LoadCorrectionFromSingleLine() => default;
            public static string Lower3rd() => default;
            public static dynamic MagErr() => default;
            public static dynamic ManPDSCH() => default;
            public static dynamic MaxHold() => default;
            public static string MaxPower() => default;
            public static dynamic MBSFNSubFrame() => default;
            public static dynamic MCBTSClass() => default;
            public static dynamic MeasBw() => default;
            public static string Measured2() => default;
            public static dynamic MeasurementTrace() => default;
            public static dynamic Meter() => default;
            public static dynamic MHz() => default;
            public static string MinPower() => default;
            public static dynamic MixerLvlOffset() => default;
            public static dynamic MixerSetupMessage() => default;
            public static dynamic ModScheme() => default;
            public static dynamic MonoToStereo() => default;
            public static dynamic NBIoTTxAntennaTitle() => default;
            public static dynamic NPRACH() => default;
            public static dynamic NPUCCH() => default;
            public static string NsNormalAnnot() => default;
            public static dynamic NumberOfSlots() => default;
            public static dynamic NumOfSymbols() => default;
            public static dynamic OBWPower() => default;
            public static dynamic OccupiedBandwidth() => default;
            public static string OffPowerAfter() => default;
            public static string OffPowerAt() => default;
            public static string OffPowerBefore() => default;
            public static string OffPowerTitle() => default;
            public static dynamic OffsetFreqList() => default;
            public static dynamic OneHundredthPercent() => default;
            public static dynamic OnePercent() => default;
            public static dynamic OneTenThousandthPercent() => default;
            public static dynamic OneTenthPercent() => default;
            public static dynamic OneThousandthPercent() => default;
            public static string OnPower() => default;
            public static dynamic OtherParameters() => default;
            public static dynamic ParamCanBeChangedWhenCarrAllocIsNonContiguous() => default;
            public static string ParamCanBeChangedWhenFilterTypeIsGaussian() => default;
            public static dynamic ParamCanBeChangedWhenNumOfCarrsIsGreaterThan1() => default;
            public static dynamic ParamCannotBeChangedWhenRbwVbwAutoIsOn() => default;
            public static dynamic PeakLfPhaseError() => default;
            public static string PeakPlus() => default;
            public static dynamic PeakSearchAll() => default;
            public static dynamic PeakToAverageRatio() => default;
            public static string PeakToPeakAverage() => default;
            public static dynamic PhaseDiscon() => default;
            public static dynamic PhaseErr() => default;
            public static dynamic PhaseErrorTwoLines() => default;
            public static dynamic PkEVM() => default;
            public static dynamic PlaybackStart() => default;
            public static dynamic PlaybackStop() => default;
            public static dynamic PMChannelBW() => default;
            public static dynamic PMCHPresent() => default;
            public static dynamic PMIConfig() => default;
            public static dynamic PMParentheses() => default;
            public static dynamic PowerReferenceCarrier2Lines() => default;
            public static dynamic PrbltyOfTime() => default;
            public static dynamic PrbltyvsLimit() => default;
            public static dynamic PreAdjustForMinClip() => default;
            public static dynamic PreselAdjust() => default;
            public static dynamic ProtectiveEarth() => default;
            public static dynamic PvtMetrics() => default;
            public static dynamic Q() => default;
            public static dynamic QpdCaps() => default;
            public static dynamic RadioInfo() => default;
            public static dynamic RadioStandardBand() => default;
            public static string RampDown() => default;
            public static string RampUp() => default;
            public static string Range0() => default;
            public static string Range1() => default;
            public static string Range2() => default;
            public static string Range3() => default;
            public static string Range4() => default;
            public static dynamic RbwPoints() => default;
            public static dynamic RecallTraceTo() => default;
            public static dynamic Record() => default;
            public static dynamic RecordTime() => default;
            public static dynamic ReferenceTrace() => default;
            public static dynamic RelativePwr() => default;
            public static dynamic ResBwBw() => default;
            public static dynamic RestoreDefaults1() => default;
            public static dynamic ResultFormat() => default;
            public static dynamic RfAmplitude() => default;
            public static dynamic RfCarrierFreqError() => default;
            public static dynamic RfCarrierPower() => default;
            public static dynamic RmsLfPhaseError() => default;
            public static dynamic RunConnectionExpert2Lines() => default;
            public static dynamic SBLeft() => default;
            public static dynamic SBRight() => default;
            public static dynamic ScanAddGpibExtLO2Lines() => default;
            public static dynamic Segment1CF() => default;
            public static dynamic Segment2CF() => default;
            public static dynamic SelectedBurstIndex() => default;
            public static dynamic SelectedFreqIndex() => default;
            public static dynamic SelectedWindow() => default;
            public static dynamic SelectHighlightedSource() => default;
            public static dynamic SemOffsetBandwidth() => default;
            public static string SenseExternal() => default;
            public static string SenseInternal() => default;
            public static string SensePulse() => default;
            public static dynamic SigTrack() => default;
            public static dynamic Simulation() => default;
            public static dynamic SimulationDataType() => default;
            public static dynamic SlotDown() => default;
            public static dynamic SlotUp() => default;
            public static dynamic SlotUpperCase() => default;
            public static dynamic SNS() => default;
            public static dynamic SoftwarePreselection() => default;
            public static dynamic SourceArbClearHeader() => default;
            public static dynamic SourceArbSaveHeader() => default;
            public static dynamic SourceFileHeaderInformation() => default;
            public static dynamic SourceRadioStandard() => default;
            public static dynamic SourceSettingsEquations() => default;
            public static dynamic SpanFreq() => default;
            public static dynamic SpectrumFlatnessMask() => default;
            public static dynamic SpectrumTraceDisplay() => default;
            public static dynamic SsbNoiseColumnName() => default;
            public static dynamic StepBack() => default;
            public static dynamic StepForward() => default;
            public static dynamic StereoCarrierFreqError() => default;
            public static dynamic StereoCarrierPhaseError() => default;
            public static dynamic SubframeChannelType() => default;
            public static dynamic SubframeDown() => default;
            public static dynamic SubframeUp() => default;
            public static dynamic SweepNumber() => default;
            public static dynamic SweepTimeNormal() => default;
            public static dynamic SWPreselectionType() => default;
            public static dynamic Symbols() => default;
            public static dynamic T0OffsetSec() => default;
            public static dynamic T0OffsetSymb() => default;
            public static dynamic tDPCH() => default;
            public static dynamic TenPercent() => default;
            public static dynamic ThresholdLevel() => default;
            public static dynamic ThresholdLvl() => default;
            public static dynamic TOI() => default;
            public static dynamic TotalAcqTime() => default;
            public static string TotalCarPwr() => default;
            public static string TotalPSD() => default;
            public static dynamic TraceFormat() => default;
            public static dynamic TraceMarker() => default;
            public static dynamic TrainingSeq() => default;
            public static string TransientRampDown() => default;
            public static string TransientRampUp() => default;
            public static dynamic TransmitFreqError() => default;
            public static dynamic Trc() => default;
            public static dynamic TriggerDiff() => default;
            public static string Upper3rd() => default;
            public static dynamic UsbParentheses() => default;
            public static dynamic UserDefined() => default;
            public static dynamic VBWRBWRatioTitle() => default;
            public static dynamic VfpHelp() => default;
            public static dynamic xdBBandwidth() => default;
            public static dynamic XdBReference() => default;
            public static dynamic ZeroDbCorrec() => default;
            public static dynamic AbsAndRel { get; set; }
            public static dynamic AbsLimit { get; set; }
            public static global::System.Func<dynamic> AbsLimitLevelDeltaOffsetTitle { get; set; }
            public static dynamic Absolute { get; set; }
            public static global::System.Func<string> AbsoluteFrequency { get; set; }
            public static global::System.Func<string> AbsoluteTrigLevel { get; set; }
            public static dynamic AbsOrRel { get; set; }
            public static global::System.Func<dynamic> AbsStartLimit { get; set; }
            public static global::System.Func<string> AbsStartLimit2Line { get; set; }
            public static global::System.Func<string> AbsStopLimit { get; set; }
            public static global::System.Func<string> Accuracy { get; set; }
            public static global::System.Func<string> ACP { get; set; }
            public static global::System.Func<string> AcpConfigTable { get; set; }
            public static dynamic ACPEnhancedDynamicRange { get; set; }
            public static global::System.Func<string> AcpMeasurementNoiseBW { get; set; }
            public static global::System.Func<string> ACPresetState { get; set; }
            public static global::System.Func<string> AcqBW { get; set; }
            public static global::System.Func<string> AcqPerTrigger { get; set; }
            public static global::System.Func<string> AcqTime { get; set; }
            public static global::System.Func<string> AcquisitionMode { get; set; }
            public static global::System.Func<string> AcquisitionTime { get; set; }
            public static global::System.Func<string> Active { get; set; }
            public static global::System.Func<string> ActiveRuIndex { get; set; }
            public static dynamic AdcDither { get; set; }
            public static global::System.Func<string> AddAllocation { get; set; }
            public static dynamic AddInstalledUsbPowerMeter { get; set; }
            public static global::System.Func<string> AdditionalContents { get; set; }
            public static global::System.Func<string> AddMpdcch { get; set; }
            public static global::System.Func<string> AddPoint { get; set; }
            public static global::System.Func<string> AddRus { get; set; }
            public static global::System.Func<string> AddUser { get; set; }
            public static global::System.Func<string> Adjustable { get; set; }
            public static global::System.Func<string> AdjustAttenFor { get; set; }
            public static global::System.Func<string> AdjustAttenType { get; set; }
            public static global::System.Func<string> AdjustAttenuationForMinClipUL { get; set; }
            public static global::System.Func<string> AdjustSpantoCarrierConfig { get; set; }
            public static dynamic AdjustThreshForDroop { get; set; }
            public static global::System.Func<string> Advanced { get; set; }
            public static global::System.Func<string> AdvancedBurstSyncSetup { get; set; }
            public static dynamic AdvancedChannelLayerSetup { get; set; }
            public static global::System.Func<string> AdvancedChanSetup { get; set; }
            public static global::System.Func<string> AdvancedDemodSetup { get; set; }
            public static dynamic AdvancedDemodulationTitle { get; set; }
            public static global::System.Func<string> AdvancedLimitSetup { get; set; }
            public static global::System.Func<string> AdvancedModulationSetup { get; set; }
            public static global::System.Func<string> AdvancedSettings { get; set; }
            public static global::System.Func<string> AdvancedSetup { get; set; }
            public static global::System.Func<string> AdvancedSwitchingSetup { get; set; }
            public static dynamic AdvancedSyncSetup { get; set; }
            public static global::System.Func<string> AdvancedSyncSetup2Lines { get; set; }
            public static global::System.Func<string> AdvancedSyncSetupLF { get; set; }
            public static dynamic AdvancedTitle { get; set; }
            public static global::System.Func<string> AFResBW { get; set; }
            public static global::System.Func<string> AFSpectrum { get; set; }
            public static global::System.Func<string> AFStartFreq { get; set; }
            public static global::System.Func<string> AFStopFreq { get; set; }
            public static global::System.Func<dynamic> AggrChanBw { get; set; }
            public static global::System.Func<string> AggregatedChanBandwidth { get; set; }
            public static global::System.Func<string> Align { get; set; }
            public static global::System.Func<string> AllButRF { get; set; }
            public static global::System.Func<string> AllCorrections { get; set; }
            public static global::System.Func<string> AllMarkersOff { get; set; }
            public static global::System.Func<string> Allocation { get; set; }
            public static global::System.Func<string> AllocationBreakPoint { get; set; }
            public static global::System.Func<string> AllocationParametersTitle { get; set; }
            public static global::System.Func<string> Allow0dbAtten { get; set; }
            public static global::System.Func<string> Allow0dbAttenOneLine { get; set; }
            public static dynamic AllRangeGraph { get; set; }
            public static dynamic AllRangeTable { get; set; }
            public static global::System.Func<string> AllSymbols { get; set; }
            public static global::System.Func<string> AllTraces { get; set; }
            public static global::System.Func<string> AllTracesOn { get; set; }
            public static global::System.Func<string> AMModulationDepth { get; set; }
            public static global::System.Func<string> AmpDroop { get; set; }
            public static dynamic Amplitude { get; set; }
            public static dynamic AmplitudeCorrectionSingleLine { get; set; }
            public static dynamic AmplitudeDomain { get; set; }
            public static dynamic AmplitudeResolution { get; set; }
            public static global::System.Func<string> AmplitudeSetup { get; set; }
            public static global::System.Func<string> AmplitudeTraceUnit { get; set; }
            public static dynamic Amptd { get; set; }
            public static dynamic AmptdOffset { get; set; }
            public static global::System.Func<string> AmptdReference { get; set; }
            public static dynamic AmptdStep { get; set; }
            public static global::System.Func<string> AmRejectionOffset { get; set; }
            public static global::System.Func<string> AnalogOut { get; set; }
            public static dynamic AnalogOutPresetState { get; set; }
            public static global::System.Func<string> AnalogOutScaleAdj { get; set; }
            public static global::System.Func<string> AnalysisBoundary { get; set; }
            public static global::System.Func<string> AnalysisRegions { get; set; }
            public static global::System.Func<string> AnalysisSlot { get; set; }
            public static dynamic AnalyzerStartFrequency { get; set; }
            public static dynamic AnalyzerStopFrequency { get; set; }
            public static dynamic Annotation { get; set; }
            public static global::System.Func<string> AnnotBar_Atten { get; set; }
            public static global::System.Func<string> AnnotBar_AttenHash { get; set; }
            public static global::System.Func<string> AnnotBar_AutoAlign { get; set; }
            public static dynamic AnnotBar_AvgType { get; set; }
            public static dynamic AnnotBar_AvgTypeHash { get; set; }
            public static global::System.Func<string> AnnotBar_BusOut { get; set; }
            public static global::System.Func<string> AnnotBar_ChanDet { get; set; }
            public static global::System.Func<string> AnnotBar_ChanDetHash { get; set; }
            public static global::System.Func<string> AnnotBar_Corrections { get; set; }
            public static global::System.Func<string> AnnotBar_Coupling { get; set; }
            public static dynamic AnnotBar_Detector { get; set; }
            public static dynamic AnnotBar_DetectorHash { get; set; }
            public static global::System.Func<string> AnnotBar_ExtGain { get; set; }
            public static dynamic AnnotBar_Fail { get; set; }
            public static global::System.Func<string> AnnotBar_FreqRef { get; set; }
            public static dynamic AnnotBar_IfGain { get; set; }
            public static global::System.Func<string> AnnotBar_IfGainHash { get; set; }
            public static global::System.Func<string> AnnotBar_Input { get; set; }
            public static global::System.Func<string> AnnotBar_IntPreamp { get; set; }
            public static global::System.Func<string> AnnotBar_Nfe { get; set; }
            public static global::System.Func<string> AnnotBar_OffsDet { get; set; }
            public static global::System.Func<string> AnnotBar_OffsDetHash { get; set; }
            public static dynamic AnnotBar_Pass { get; set; }
            public static global::System.Func<string> AnnotBar_RfPowerRange { get; set; }
            public static global::System.Func<string> AnnotBar_RFPresel { get; set; }
            public static global::System.Func<string> AnnotBar_Rng { get; set; }
            public static global::System.Func<string> AnnotBar_RngHash { get; set; }
            public static global::System.Func<string> AnnotBar_Trig { get; set; }
            public static global::System.Func<string> AnnotBar_TrigDelay { get; set; }
            public static global::System.Func<string> Anntena1TstdSch { get; set; }
            public static global::System.Func<dynamic> Anntena1TstdSchShort { get; set; }
            public static global::System.Func<string> Anntena2Cpich { get; set; }
            public static global::System.Func<string> Anntena2TstdSch { get; set; }
            public static global::System.Func<dynamic> Anntena2TstdSchShort { get; set; }
            public static global::System.Func<string> AntDetThresh { get; set; }
            public static global::System.Func<string> AntennaPort { get; set; }
            public static dynamic AntennaSettings { get; set; }
            public static dynamic AntiAliasFilter { get; set; }
            public static dynamic APDMethod { get; set; }
            public static global::System.Func<string> Aperture { get; set; }
            public static global::System.Func<dynamic> AppendInBracket { get; set; }
            public static global::System.Func<string> Apply { get; set; }
            public static global::System.Func<string> ApplyCalibration { get; set; }
            public static global::System.Func<string> ApplyCarrConfToOffsLimitforAcp { get; set; }
            public static global::System.Func<string> ApplyCarrConfToOffsLimitForSem { get; set; }
            public static dynamic ApplyCarrConfToRangeTable { get; set; }
            public static global::System.Func<string> ApplyCarrConfToRangeTableforSpur { get; set; }
            public static dynamic ApplyCorrections { get; set; }
            public static dynamic ApplyCustomMask { get; set; }
            public static global::System.Func<dynamic> ApplyLevelDeltaOffsetTitle { get; set; }
            public static global::System.Func<string> ApplyOffsetsToMask { get; set; }
            public static global::System.Func<string> ApplyOffsetToLimitTable { get; set; }
            public static global::System.Func<string> ApplySelection { get; set; }
            public static global::System.Func<string> ApplyStartStopPulseNumbers { get; set; }
            public static global::System.Func<string> ApplyToMeasOffsetLimits { get; set; }
            public static global::System.Func<string> ApskR2R1Ration { get; set; }
            public static global::System.Func<string> ApskR3R1Ration { get; set; }
            public static global::System.Func<string> AqpskAutoDetect { get; set; }
            public static global::System.Func<string> AqpskScpir { get; set; }
            public static global::System.Func<string> ArbExtTrigDelayTime { get; set; }
            public static global::System.Func<string> ArbExtTrigPolarity { get; set; }
            public static global::System.Func<string> ArbitraryIFFreq { get; set; }
            public static global::System.Func<string> ARFCN { get; set; }
            public static global::System.Func<string> Argument { get; set; }
            public static global::System.Func<string> AssumedAdjChan { get; set; }
            public static global::System.Func<string> AssumedPulseModulation { get; set; }
            public static global::System.Func<string> At { get; set; }
            public static dynamic AtMark { get; set; }
            public static global::System.Func<string> Atten { get; set; }
            public static dynamic AttenMeters { get; set; }
            public static global::System.Func<string> AttenScan { get; set; }
            public static global::System.Func<string> Attenuation { get; set; }
            public static global::System.Func<string> AudAtten { get; set; }
            public static global::System.Func<string> AudioCalibrator { get; set; }
            public static dynamic AudioInputRanging { get; set; }
            public static dynamic AudioRange { get; set; }
            public static dynamic Auto { get; set; }
            public static dynamic AutoAdjDenLev { get; set; }
            public static dynamic AutoAdjustHuePosition { get; set; }
            public static global::System.Func<string> AutoAtCurrentCF { get; set; }
            public static global::System.Func<string> AutoBWScale { get; set; }
            public static global::System.Func<string> AutoCalcPerSlotParams { get; set; }
            public static global::System.Func<string> AutoCarrierFreq { get; set; }
            public static global::System.Func<string> AutoCarrierPhase { get; set; }
            public static global::System.Func<string> AutoCoef { get; set; }
            public static global::System.Func<string> AutoCouple { get; set; }
            public static dynamic AutoDecodedPDSCH { get; set; }
            public static global::System.Func<string> AutoDetect { get; set; }
            public static dynamic AutoDetectCtlChPowerBoost { get; set; }
            public static global::System.Func<string> AutoDetectSingleWord { get; set; }
            public static global::System.Func<string> AutoFill { get; set; }
            public static dynamic AutoHoldoff { get; set; }
            public static global::System.Func<string> AutoInitialize { get; set; }
            public static global::System.Func<string> AutoLevel { get; set; }
            public static global::System.Func<string> AutoLoadENR { get; set; }
            public static global::System.Func<string> AutoPowerBased { get; set; }
            public static global::System.Func<string> AutoPreamp { get; set; }
            public static dynamic Autorange { get; set; }
            public static dynamic AutorangeAtten10dBMinimum { get; set; }
            public static global::System.Func<string> AutoScale { get; set; }
            public static global::System.Func<string> AutoScaling { get; set; }
            public static global::System.Func<string> AutoSort { get; set; }
            public static global::System.Func<string> AutoTimingAdjust { get; set; }
            public static global::System.Func<string> AutoTrig { get; set; }
            public static dynamic AutoTune { get; set; }
            public static global::System.Func<string> AutoTuneCaps { get; set; }
            public static global::System.Func<string> AuxFunctions { get; set; }
            public static global::System.Func<string> AuxIFOut { get; set; }
            public static global::System.Func<string> Auxiliary { get; set; }
            public static dynamic AuxIOControl { get; set; }
            public static global::System.Func<dynamic> AvailableOnlyMeasMethodIsRrcWeighted { get; set; }
            public static global::System.Func<string> Average { get; set; }
            public static dynamic AverageHold { get; set; }
            public static global::System.Func<string> AverageHoldNumber { get; set; }
            public static global::System.Func<string> AverageHoldNumberPipe { get; set; }
            public static dynamic AverageHoldTraceNote { get; set; }
            public static global::System.Func<string> AverageLine { get; set; }
            public static global::System.Func<string> AverageLower { get; set; }
            public static dynamic AverageNumber1 { get; set; }
            public static dynamic AveragePower { get; set; }
            public static global::System.Func<string> AverageTimePoint { get; set; }
            public static dynamic AverageType { get; set; }
            public static dynamic AverageTypeLong { get; set; }
            public static global::System.Func<string> AverageUpper { get; set; }
            public static global::System.Func<string> AverageVoltage { get; set; }
            public static global::System.Func<string> Averaging { get; set; }
            public static global::System.Func<string> AveragingMethod { get; set; }
            public static global::System.Func<string> Avg { get; set; }
            public static dynamic AvgBurstNumber { get; set; }
            public static global::System.Func<string> AvgBurstPower1 { get; set; }
            public static global::System.Func<string> AvgHoldPipe { get; set; }
            public static dynamic AvgMode { get; set; }
            public static global::System.Func<string> AvgNumberInBracket { get; set; }
            public static global::System.Func<string> AvgType { get; set; }
            public static global::System.Func<string> Back { get; set; }
            public static global::System.Func<string> Background { get; set; }
            public static global::System.Func<string> Band0 { get; set; }
            public static global::System.Func<string> Band1 { get; set; }
            public static global::System.Func<string> Band2 { get; set; }
            public static global::System.Func<string> Band3 { get; set; }
            public static dynamic BandCategory { get; set; }
            public static global::System.Func<string> BandCenter { get; set; }
            public static global::System.Func<string> BandFunction { get; set; }
            public static dynamic BandLeft { get; set; }
            public static global::System.Func<string> BandpassFilter { get; set; }
            public static global::System.Func<string> BandpassFilterAbbr { get; set; }
            public static dynamic BandRight { get; set; }
            public static dynamic BandSpan { get; set; }
            public static dynamic BandTypeFFT { get; set; }
            public static dynamic BandWidth { get; set; }
            public static global::System.Func<string> BandWidth2 { get; set; }
            public static dynamic BandWidthNarrow { get; set; }
            public static dynamic BandwidthRelativeToSampleRate { get; set; }
            public static global::System.Func<string> BarGraph { get; set; }
            public static dynamic BarkerPhase { get; set; }
            public static global::System.Func<string> BaseBandFreqOffset { get; set; }
            public static global::System.Func<string> BaseSequenceIndex { get; set; }
            public static dynamic Basic { get; set; }
            public static global::System.Func<string> BasicConfig { get; set; }
            public static dynamic BasicCtrlCh { get; set; }
            public static dynamic BasicGraphs { get; set; }
            public static global::System.Func<string> BER { get; set; }
            public static dynamic BestFitFM { get; set; }
            public static global::System.Func<dynamic> BestforLargeSignals1 { get; set; }
            public static dynamic BestLogAccy { get; set; }
            public static dynamic BestNoise { get; set; }
            public static global::System.Func<dynamic> BestNoiseLevelSupp { get; set; }
            public static global::System.Func<string> Binary { get; set; }
            public static global::System.Func<string> BitDots { get; set; }
            public static global::System.Func<string> BitErrors { get; set; }
            public static global::System.Func<string> Blackman { get; set; }
            public static global::System.Func<string> BlackmanHarris { get; set; }
            public static global::System.Func<string> Blank { get; set; }
            public static global::System.Func<string> BlerBlockCountOneLine { get; set; }
            public static global::System.Func<string> BlockFreqLower { get; set; }
            public static global::System.Func<string> BlockFreqUpper { get; set; }
            public static global::System.Func<string> BMTFrequency { get; set; }
            public static global::System.Func<string> BoostLevel { get; set; }
            public static dynamic Bot { get; set; }
            public static global::System.Func<string> Both { get; set; }
            public static dynamic BottomHuePosition { get; set; }
            public static dynamic BottomValue { get; set; }
            public static global::System.Func<string> BoundaryFrequency { get; set; }
            public static dynamic Bpsk { get; set; }
            public static global::System.Func<string> Break { get; set; }
            public static global::System.Func<string> Browse { get; set; }
            public static global::System.Func<string> BT { get; set; }
            public static dynamic BTChannelLow { get; set; }
            public static dynamic BTS { get; set; }
            public static global::System.Func<string> BTSOffPower { get; set; }
            public static global::System.Func<string> BTSTransientPeriod { get; set; }
            public static global::System.Func<string> Build { get; set; }
            public static global::System.Func<dynamic> BuildFromTraceTitle { get; set; }
            public static global::System.Func<string> BuildMaskFromTrace { get; set; }
            public static global::System.Func<string> Burst { get; set; }
            public static dynamic BurstAlign { get; set; }
            public static global::System.Func<string> BurstAndRampSearch { get; set; }
            public static global::System.Func<string> BurstAutoThreshold { get; set; }
            public static global::System.Func<string> BurstIndex { get; set; }
            public static global::System.Func<string> BurstLineState { get; set; }
            public static global::System.Func<string> BurstOnPwrAbs { get; set; }
            public static global::System.Func<string> BurstOnPwrRel { get; set; }
            public static global::System.Func<string> BurstSearch { get; set; }
            public static global::System.Func<string> BurstSearchThreshold { get; set; }
            public static global::System.Func<string> BurstSignal { get; set; }
            public static global::System.Func<string> BurstSync { get; set; }
            public static dynamic BurstSyncWithSlash { get; set; }
            public static global::System.Func<string> BurstTime { get; set; }
            public static global::System.Func<string> BurstTraceState { get; set; }
            public static global::System.Func<string> BurstType { get; set; }
            public static dynamic BurstWidth { get; set; }
            public static global::System.Func<string> BW { get; set; }
            public static dynamic BWAndAvgTypeTitle2 { get; set; }
            public static dynamic ByDetectorAmptd { get; set; }
            public static global::System.Func<string> CableCalibrate { get; set; }
            public static dynamic CableIFLoss { get; set; }
            public static global::System.Func<string> CalcDensity { get; set; }
            public static global::System.Func<string> CalcPower { get; set; }
            public static dynamic CalFactor { get; set; }
            public static dynamic CalFactor1 { get; set; }
            public static dynamic CalFactor2 { get; set; }
            public static dynamic CalFactor3 { get; set; }
            public static dynamic CalFactorWithPercInBrackets { get; set; }
            public static global::System.Func<string> Calibrate { get; set; }
            public static global::System.Func<string> CalibratePowerMeter { get; set; }
            public static global::System.Func<string> CalibrateProfiles { get; set; }
            public static global::System.Func<string> CalibrateTrfl { get; set; }
            public static global::System.Func<string> Calibrating { get; set; }
            public static dynamic Calibration { get; set; }
            public static global::System.Func<string> CalibrationDate { get; set; }
            public static dynamic CalSetup { get; set; }
            public static global::System.Func<string> Cancel { get; set; }
            public static global::System.Func<string> CancelSelection { get; set; }
            public static global::System.Func<string> CaptureBufferOffset { get; set; }
            public static dynamic CaptureInterval { get; set; }
            public static dynamic CaptureTime { get; set; }
            public static global::System.Func<string> CaptureTimeDiagram { get; set; }
            public static global::System.Func<string> CaptureTimeDiagram2Lines { get; set; }
            public static dynamic CaptureTimeSummary { get; set; }
            public static global::System.Func<string> CarNumber { get; set; }
            public static global::System.Func<dynamic> CarPwrPresent { get; set; }
            public static global::System.Func<string> CarrFilterAlpha { get; set; }
            public static global::System.Func<string> CarrFreqStability { get; set; }
            public static dynamic Carrier { get; set; }
            public static dynamic CarrierAllocation { get; set; }
            public static global::System.Func<string> CarrierAttribute { get; set; }
            public static global::System.Func<string> CarrierConfigPresets { get; set; }
            public static dynamic CarrierConfigration { get; set; }
            public static dynamic CarrierConfSpacingDeltaTwoLines { get; set; }
            public static global::System.Func<string> CarrierFreq { get; set; }
            public static global::System.Func<string> CarrierFreqOffsetAutoCalc { get; set; }
            public static global::System.Func<string> CarrierFreqType { get; set; }
            public static global::System.Func<dynamic> CarrierFreqTypeNotAvailWhenViewNotCarrierInfo { get; set; }
            public static dynamic CarrierFrequency { get; set; }
            public static global::System.Func<string> CarrierIndex { get; set; }
            public static dynamic CarrierIndicatorFieldPresent { get; set; }
            public static dynamic CarrierInfo { get; set; }
            public static dynamic CarrierMetrics { get; set; }
            public static global::System.Func<string> CarrierPower { get; set; }
            public static global::System.Func<string> CarrierPower2Lines { get; set; }
            public static global::System.Func<string> CarrierPowerUnit { get; set; }
            public static global::System.Func<string> CarrierPSD { get; set; }
            public static global::System.Func<string> CarrierPwr { get; set; }
            public static global::System.Func<dynamic> CarrierPwrPresent { get; set; }
            public static dynamic CarrierRbw { get; set; }
            public static global::System.Func<string> CarrierRefFreq { get; set; }
            public static global::System.Func<string> CarrierRefFreqTitle { get; set; }
            public static global::System.Func<string> CarrierRRC { get; set; }
            public static dynamic Carriers { get; set; }
            public static dynamic CarrierSetup { get; set; }
            public static dynamic CarrierSetup2 { get; set; }
            public static global::System.Func<dynamic> CarrierSpacing { get; set; }
            public static global::System.Func<string> CarrMeasNoiseBW { get; set; }
            public static global::System.Func<string> CCForAllWindows { get; set; }
            public static global::System.Func<string> CCInfo { get; set; }
            public static global::System.Func<string> CdedB { get; set; }
            public static dynamic Cdma2000 { get; set; }
            public static dynamic CdpMetrics { get; set; }
            public static global::System.Func<string> CellId { get; set; }
            public static global::System.Func<string> CellIdMode { get; set; }
            public static global::System.Func<dynamic> CellIdModeWrong { get; set; }
            public static global::System.Func<string> CellRS { get; set; }
            public static global::System.Func<string> Cellular { get; set; }
            public static global::System.Func<string> CenterFreq { get; set; }
            public static global::System.Func<string> CenterFreqOffset { get; set; }
            public static global::System.Func<string> CenterFrequency { get; set; }
            public static global::System.Func<string> CenterFrequencySegment1 { get; set; }
            public static global::System.Func<string> CenterFrequencySegment2 { get; set; }
            public static global::System.Func<string> CenterLong { get; set; }
            public static dynamic CenterPercentOfPulseTop { get; set; }
            public static dynamic CenteruWPresel { get; set; }
            public static global::System.Func<string> CFStep { get; set; }
            public static dynamic CFToList { get; set; }
            public static dynamic CFToSignal { get; set; }
            public static global::System.Func<string> Channel { get; set; }
            public static global::System.Func<string> ChannelBW { get; set; }
            public static dynamic ChannelByChannel { get; set; }
            public static global::System.Func<string> ChannelDetector { get; set; }
            public static dynamic ChannelLayer { get; set; }
            public static dynamic ChannelOrOption { get; set; }
            public static dynamic ChannelProfileTitle { get; set; }
            public static global::System.Func<string> ChanSpacingDelta { get; set; }
            public static global::System.Func<string> ChipOffset { get; set; }
            public static global::System.Func<string> ChipPower { get; set; }
            public static global::System.Func<string> ChipRate { get; set; }
            public static global::System.Func<string> CHP { get; set; }
            public static global::System.Func<string> ChpIntegrationBW { get; set; }
            public static dynamic CISPRA { get; set; }
            public static dynamic CISPRASupp { get; set; }
            public static dynamic CISPRB { get; set; }
            public static dynamic CISPRBSupp { get; set; }
            public static dynamic CISPRC { get; set; }
            public static dynamic CISPRCD { get; set; }
            public static dynamic CISPRCDSupp { get; set; }
            public static dynamic CISPRCSupp { get; set; }
            public static dynamic CISPRD { get; set; }
            public static dynamic CISPRDSupp { get; set; }
            public static dynamic CISPRE { get; set; }
            public static dynamic CISPRESupp { get; set; }
            public static global::System.Func<string> CisprPresets { get; set; }
            public static global::System.Func<string> Clear { get; set; }
            public static global::System.Func<string> ClearAll { get; set; }
            public static global::System.Func<string> ClearAllMarks { get; set; }
            public static global::System.Func<string> ClearAllTraces { get; set; }
            public static global::System.Func<string> ClearAndWrite { get; set; }
            public static global::System.Func<string> ClearCalibrate { get; set; }
            public static global::System.Func<string> ClearListAndStart { get; set; }
            public static global::System.Func<string> ClearListAndStart1 { get; set; }
            public static global::System.Func<string> ClearLog { get; set; }
            public static global::System.Func<string> ClearMark { get; set; }
            public static global::System.Func<string> ClearPowerSensor { get; set; }
            public static global::System.Func<string> ClearProfileCalData { get; set; }
            public static global::System.Func<string> ClearTable { get; set; }
            public static global::System.Func<string> ClearTrace { get; set; }
            public static global::System.Func<string> ClearUserCalData { get; set; }
            public static global::System.Func<string> ClickCorrection { get; set; }
            public static global::System.Func<string> ClickCount { get; set; }
            public static dynamic ClickRate { get; set; }
            public static global::System.Func<string> Clicks { get; set; }
            public static global::System.Func<string> Client { get; set; }
            public static global::System.Func<string> ClockAdjust { get; set; }
            public static global::System.Func<string> ClockError { get; set; }
            public static dynamic Code { get; set; }
            public static dynamic CodeDomainError { get; set; }
            public static dynamic CodeDomainPower { get; set; }
            public static global::System.Func<string> CodeNumber { get; set; }
            public static global::System.Func<string> CodingRate { get; set; }
            public static global::System.Func<string> ColorAdjust { get; set; }
            public static dynamic ColorPalettes1Line { get; set; }
            public static global::System.Func<string> CommandConfig { get; set; }
            public static global::System.Func<string> CommandSet { get; set; }
            public static global::System.Func<string> CommonPilotError1 { get; set; }
            public static global::System.Func<string> CompensateSymbolClkErr { get; set; }
            public static dynamic Compensation { get; set; }
            public static global::System.Func<string> ComplexFormat { get; set; }
            public static dynamic ComponentCarrier { get; set; }
            public static global::System.Func<string> ComponentCarrierConfigPreset { get; set; }
            public static dynamic ComponentCarriers { get; set; }
            public static global::System.Func<string> ComponentCarrierTitle { get; set; }
            public static global::System.Func<string> Composite { get; set; }
            public static global::System.Func<string> CompositeChipPwr { get; set; }
            public static dynamic CompositeExcludeAll { get; set; }
            public static dynamic CompositeIncludeAll { get; set; }
            public static dynamic Config1NoE_DPCH { get; set; }
            public static dynamic Config1NoE_DPCH_Short { get; set; }
            public static dynamic Config2W_DPDCH { get; set; }
            public static dynamic Config2W_DPDCH_Short { get; set; }
            public static dynamic Config2WO_DPDCH { get; set; }
            public static dynamic Config2WO_DPDCH_Short { get; set; }
            public static dynamic Config3_NoDPDCH { get; set; }
            public static dynamic Config3_NoDPDCH_Short { get; set; }
            public static global::System.Func<string> ConfigComponentCarriers { get; set; }
            public static dynamic ConfigComponentCarriersShortTitle { get; set; }
            public static global::System.Func<string> ConfigManualSyncMethod { get; set; }
            public static dynamic Configuration { get; set; }
            public static dynamic ConfigureCarriers { get; set; }
            public static global::System.Func<string> ConfigureParameterSet { get; set; }
            public static global::System.Func<string> ConfigureWindows { get; set; }
            public static global::System.Func<string> Const { get; set; }
            public static global::System.Func<string> ConstellationState { get; set; }
            public static global::System.Func<string> Continue { get; set; }
            public static global::System.Func<string> Continuous { get; set; }
            public static global::System.Func<string> ContinuousDisturbances { get; set; }
            public static global::System.Func<string> ContinuousPeakSearch2 { get; set; }
            public static dynamic ContinuousWave { get; set; }
            public static global::System.Func<string> Control { get; set; }
            public static global::System.Func<string> ControlAnnotation { get; set; }
            public static global::System.Func<string> ControlRegionSize { get; set; }
            public static global::System.Func<string> ControlUserChannels { get; set; }
            public static global::System.Func<string> Convergence { get; set; }
            public static global::System.Func<string> Copy { get; set; }
            public static global::System.Func<string> CopyAutoToMan { get; set; }
            public static global::System.Func<string> CopyExchange { get; set; }
            public static global::System.Func<dynamic> CopyFromLimitTitle { get; set; }
            public static dynamic CopyFromMeasuredIQ { get; set; }
            public static global::System.Func<string> CopyFromMod { get; set; }
            public static dynamic CopyNow { get; set; }
            public static global::System.Func<string> CopyToCaptureBuffer { get; set; }
            public static global::System.Func<string> CopyTraces { get; set; }
            public static global::System.Func<string> Correction { get; set; }
            public static global::System.Func<string> CorrectionGroupSingleLine { get; set; }
            public static dynamic Corrections { get; set; }
            public static global::System.Func<string> CorrectionTrace { get; set; }
            public static dynamic Correlation { get; set; }
            public static global::System.Func<string> CounterGate { get; set; }
            public static global::System.Func<string> Counts { get; set; }
            public static global::System.Func<string> Couple { get; set; }
            public static dynamic CoupleDisplayTracePosition { get; set; }
            public static global::System.Func<string> CoupleMarkersSingleLine { get; set; }
            public static global::System.Func<string> CoupleMeasureToMetersDetectors { get; set; }
            public static dynamic CoupleMetersToMarker { get; set; }
            public static dynamic CoupleMetersToSignalList { get; set; }
            public static global::System.Func<string> CoupleRefToRange { get; set; }
            public static dynamic CoupleTraceMarker { get; set; }
            public static dynamic CoupleTrigToNumTraces { get; set; }
            public static dynamic Coupling { get; set; }
            public static dynamic Cpich { get; set; }
            public static global::System.Func<string> CPICHPower { get; set; }
            public static global::System.Func<string> CpmAutoH1H2 { get; set; }
            public static global::System.Func<string> CpmIndex { get; set; }
            public static dynamic CqiPmiInfoSize { get; set; }
            public static dynamic CqiPmiOffset { get; set; }
            public static dynamic CrossCarrierSchedulingEnabled { get; set; }
            public static global::System.Func<string> CS { get; set; }
            public static global::System.Func<string> CSField { get; set; }
            public static dynamic CSIRSActive { get; set; }
            public static dynamic CsiRsInclude { get; set; }
            public static dynamic CsiRsNonZeroConfigIndex { get; set; }
            public static dynamic CsiRsNonzeroSubframeConfigIndex { get; set; }
            public static dynamic CsiRsNumPorts { get; set; }
            public static global::System.Func<string> CSIRSTitle { get; set; }
            public static global::System.Func<string> CumulateMask { get; set; }
            public static global::System.Func<string> CumulateMaskStopFreq { get; set; }
            public static global::System.Func<string> Cumulative { get; set; }
            public static global::System.Func<string> CurrentData { get; set; }
            public static dynamic CurveNonlinearity1Line { get; set; }
            public static global::System.Func<string> CustomOffsetAndLimitsTitle { get; set; }
            public static global::System.Func<string> CW0 { get; set; }
            public static global::System.Func<string> CW1 { get; set; }
            public static dynamic CWFrequencyOffset { get; set; }
            public static global::System.Func<string> CyclicShift { get; set; }
            public static global::System.Func<string> DanlFloor { get; set; }
            public static global::System.Func<dynamic> Data { get; set; }
            public static global::System.Func<string> DataDisplay { get; set; }
            public static global::System.Func<string> DataEVM { get; set; }
            public static dynamic DataOutOfRangeDetection { get; set; }
            public static global::System.Func<string> DataRate { get; set; }
            public static global::System.Func<string> DataSource { get; set; }
            public static global::System.Func<string> DataStream { get; set; }
            public static global::System.Func<string> DataType { get; set; }
            public static global::System.Func<string> dBm { get; set; }
            public static global::System.Func<string> DbmPerHz { get; set; }
            public static global::System.Func<string> DbmPerMHz { get; set; }
            public static global::System.Func<string> dBUnit { get; set; }
            public static global::System.Func<string> DciFormat1Format1ADetect { get; set; }
            public static global::System.Func<string> DcmOfTriggerbasedPpdu { get; set; }
            public static dynamic Decode { get; set; }
            public static global::System.Func<string> DecodeCountType { get; set; }
            public static dynamic DecodeResults { get; set; }
            public static global::System.Func<string> DeEmphasis { get; set; }
            public static global::System.Func<string> DefaultTCold { get; set; }
            public static global::System.Func<string> DeleteAll { get; set; }
            public static global::System.Func<string> DeleteAllCorrections { get; set; }
            public static dynamic DeleteAllLimits { get; set; }
            public static global::System.Func<string> DeleteAllMasks { get; set; }
            public static global::System.Func<string> DeleteAllocation { get; set; }
            public static global::System.Func<string> DeleteCorrection1 { get; set; }
            public static dynamic DeleteHighlightedPwrMtr2Lines { get; set; }
            public static global::System.Func<string> DeleteLimit { get; set; }
            public static global::System.Func<string> DeleteMarked { get; set; }
            public static global::System.Func<string> DeleteMask { get; set; }
            public static global::System.Func<string> DeleteMpdcch { get; set; }
            public static global::System.Func<string> DeletePoint { get; set; }
            public static dynamic DeleteRow { get; set; }
            public static global::System.Func<string> DeleteSelectedRU { get; set; }
            public static global::System.Func<string> DeleteSignal { get; set; }
            public static global::System.Func<string> DeleteUnmarked { get; set; }
            public static global::System.Func<string> DeleteUser { get; set; }
            public static global::System.Func<dynamic> DeleteUserView { get; set; }
            public static global::System.Func<string> DeltaF1Avg { get; set; }
            public static global::System.Func<string> DeltaF1Max { get; set; }
            public static global::System.Func<string> DeltaF2Avg { get; set; }
            public static global::System.Func<string> DeltaF2F1Ratio { get; set; }
            public static global::System.Func<string> DeltaF2Max { get; set; }
            public static global::System.Func<string> DeltaF2Rate115K { get; set; }
            public static dynamic DeltaF2Rate185K { get; set; }
            public static dynamic DeltaF2Rate370K { get; set; }
            public static dynamic DeltaFreq { get; set; }
            public static global::System.Func<string> DeltaFromCarrier { get; set; }
            public static global::System.Func<string> DeltaFromLimit { get; set; }
            public static global::System.Func<string> DeltaFromReference { get; set; }
            public static global::System.Func<string> DeltaLimDbTitle { get; set; }
            public static dynamic deltaLimit { get; set; }
            public static global::System.Func<string> DeltaMarkerScaleOneLine { get; set; }
            public static global::System.Func<string> DeltaSS { get; set; }
            public static dynamic Demod { get; set; }
            public static global::System.Func<string> DemodAnalysisSetupTable { get; set; }
            public static dynamic DemodAnalysisSetupTableOneLine { get; set; }
            public static global::System.Func<string> DemodAvg { get; set; }
            public static dynamic DemodBits { get; set; }
            public static global::System.Func<string> DemodBitsFormat { get; set; }
            public static dynamic DemodError { get; set; }
            public static global::System.Func<string> DemodInfo { get; set; }
            public static global::System.Func<string> DemodMax { get; set; }
            public static global::System.Func<string> DemodMin { get; set; }
            public static global::System.Func<string> DemodSettings { get; set; }
            public static dynamic DemodSlashDecodeBitsFormat { get; set; }
            public static dynamic DemodTime { get; set; }
            public static global::System.Func<string> DemodToSpeakerOneLine { get; set; }
            public static dynamic DemodType { get; set; }
            public static global::System.Func<string> DemodWaveform { get; set; }
            public static global::System.Func<string> DemodWaveformOffset { get; set; }
            public static global::System.Func<string> DemodWaveformPoints { get; set; }
            public static global::System.Func<string> DemodWaveformTime { get; set; }
            public static global::System.Func<string> Descramble { get; set; }
            public static global::System.Func<string> DeselectAllDutProfile { get; set; }
            public static global::System.Func<dynamic> Dest { get; set; }
            public static global::System.Func<string> DetectMode { get; set; }
            public static dynamic Detector { get; set; }
            public static global::System.Func<dynamic> Detector1 { get; set; }
            public static dynamic Detector1DwellTime { get; set; }
            public static global::System.Func<string> Detector2 { get; set; }
            public static global::System.Func<string> Detector2DwellTime { get; set; }
            public static global::System.Func<string> Detector3 { get; set; }
            public static global::System.Func<string> Detector3DwellTime { get; set; }
            public static dynamic DetectorAuto { get; set; }
            public static global::System.Func<string> DetectorAutoAllTraces { get; set; }
            public static global::System.Func<string> DetectorAveragePreset { get; set; }
            public static global::System.Func<string> Detectors { get; set; }
            public static global::System.Func<string> DetectorSamplePreset { get; set; }
            public static global::System.Func<string> DetectorSelect { get; set; }
            public static dynamic DetectorSweep { get; set; }
            public static global::System.Func<string> DeviationAccuracy { get; set; }
            public static global::System.Func<string> Device { get; set; }
            public static global::System.Func<string> DEvm8DpskUpper { get; set; }
            public static global::System.Func<string> DEvmDQpskUpper { get; set; }
            public static global::System.Func<string> DEvmPeak { get; set; }
            public static global::System.Func<string> DEvmRms { get; set; }
            public static global::System.Func<string> DFT { get; set; }
            public static global::System.Func<string> DH1 { get; set; }
            public static dynamic DH1EDR2 { get; set; }
            public static dynamic DH1EDR3 { get; set; }
            public static global::System.Func<string> DH3 { get; set; }
            public static dynamic DH3EDR2 { get; set; }
            public static dynamic DH3EDR3 { get; set; }
            public static global::System.Func<string> DH5 { get; set; }
            public static dynamic DH5EDR2 { get; set; }
            public static dynamic DH5EDR3 { get; set; }
            public static global::System.Func<string> DiagramTitle { get; set; }
            public static global::System.Func<string> DigitalBusOut { get; set; }
            public static dynamic DigitalDemod { get; set; }
            public static dynamic DigitalIFBw { get; set; }
            public static global::System.Func<string> Direction { get; set; }
            public static global::System.Func<dynamic> DiscardMismatch { get; set; }
            public static global::System.Func<string> DiscardNonMatchingSlots { get; set; }
            public static global::System.Func<string> DispCenter { get; set; }
            public static dynamic Display { get; set; }
            public static global::System.Func<string> DisplayAllLines { get; set; }
            public static dynamic DisplayDetectionThresholdLine { get; set; }
            public static dynamic DisplayLength { get; set; }
            public static global::System.Func<string> DisplayLine { get; set; }
            public static global::System.Func<string> DisplayMode { get; set; }
            public static global::System.Func<string> DisplayScale { get; set; }
            public static global::System.Func<string> DisplayTrace { get; set; }
            public static global::System.Func<string> DisplayUnit { get; set; }
            public static global::System.Func<string> DistAndThdUnit { get; set; }
            public static global::System.Func<string> DistIndicatorLine { get; set; }
            public static dynamic DistLevel { get; set; }
            public static global::System.Func<string> DistLevelElimitOneLine { get; set; }
            public static global::System.Func<string> DisturbanceListTitle { get; set; }
            public static global::System.Func<string> DisturbanceZoom { get; set; }
            public static global::System.Func<string> DlAllocCW0ModType { get; set; }
            public static global::System.Func<string> DlAllocCW0PowerBoost { get; set; }
            public static global::System.Func<string> DlAllocCW1ModType { get; set; }
            public static global::System.Func<string> DlAllocCW1PowerBoost { get; set; }
            public static global::System.Func<string> DlAllocIndexArray { get; set; }
            public static global::System.Func<string> DlAllocPerAntennaEpre { get; set; }
            public static global::System.Func<string> DlAllocRbEnd { get; set; }
            public static global::System.Func<string> DlAllocRbStart { get; set; }
            public static global::System.Func<string> DlAllocSlotEnd { get; set; }
            public static global::System.Func<string> DlAllocSlotStart { get; set; }
            public static global::System.Func<string> DLAutoDecodeUserCount { get; set; }
            public static global::System.Func<string> DLEqTrainMimoChFreqNorm { get; set; }
            public static global::System.Func<string> DlRbAutoDetectPowerLevelsInPowerMode { get; set; }
            public static global::System.Func<string> DlUserCDDArray { get; set; }
            public static global::System.Func<string> DlUserCodeBookIndexArray { get; set; }
            public static global::System.Func<string> DlUserCW0ModTypeArray { get; set; }
            public static global::System.Func<string> DlUserCW0PowerBoostArray { get; set; }
            public static global::System.Func<string> DlUserCW1ModTypeArray { get; set; }
            public static global::System.Func<string> DlUserCW1PowerBoostArray { get; set; }
            public static global::System.Func<string> DlUserFrameIndexArray { get; set; }
            public static global::System.Func<string> DlUserNumCodeWordsArray { get; set; }
            public static global::System.Func<string> DlUserNumLayersArray { get; set; }
            public static global::System.Func<string> DlUserPerAntennaEpreArray { get; set; }
            public static global::System.Func<string> DlUserPrecodingTypeArray { get; set; }
            public static dynamic DM1 { get; set; }
            public static dynamic DM3 { get; set; }
            public static dynamic DM5 { get; set; }
            public static dynamic DMRS { get; set; }
            public static global::System.Func<string> DMRSCS { get; set; }
            public static global::System.Func<string> DMRSGroup { get; set; }
            public static global::System.Func<string> DMRSPower { get; set; }
            public static global::System.Func<string> DMRSSeq { get; set; }
            public static dynamic Doubler { get; set; }
            public static global::System.Func<string> DownEndLevel { get; set; }
            public static global::System.Func<string> DownStartLevel { get; set; }
            public static global::System.Func<string> Dpcch { get; set; }
            public static global::System.Func<string> DPSKAvgPwr { get; set; }
            public static dynamic Droop { get; set; }
            public static global::System.Func<string> DroopAnalysis { get; set; }
            public static dynamic DroopCompensation { get; set; }
            public static global::System.Func<string> DropdownPanelData1 { get; set; }
            public static global::System.Func<string> DropdownPanelData2 { get; set; }
            public static dynamic Duration { get; set; }
            public static global::System.Func<string> DutGain { get; set; }
            public static global::System.Func<string> DutInMatchDistribution { get; set; }
            public static global::System.Func<string> DutInMatchSpecStyle { get; set; }
            public static global::System.Func<string> DutInputMatchOneLine { get; set; }
            public static global::System.Func<string> DUTLOSetupTitle { get; set; }
            public static global::System.Func<string> DutNFOneLine { get; set; }
            public static global::System.Func<string> DutOutMatchDistribution { get; set; }
            public static global::System.Func<string> DutOutMatchSpecStyle { get; set; }
            public static global::System.Func<string> DutOutputMatchOneLine { get; set; }
            public static global::System.Func<string> DutProfile { get; set; }
            public static global::System.Func<string> DutSetupAndCal { get; set; }
            public static global::System.Func<string> DutTitle { get; set; }
            public static global::System.Func<string> Dwell { get; set; }
            public static dynamic DwellTime { get; set; }
            public static global::System.Func<dynamic> DwellTimeAuto { get; set; }
            public static global::System.Func<string> DwellTimeScan { get; set; }
            public static global::System.Func<dynamic> DwGPUpLen { get; set; }
            public static dynamic EdgeStartFromTop { get; set; }
            public static dynamic EdgeStopFromTop { get; set; }
            public static dynamic EditBasicCtrlCh { get; set; }
            public static global::System.Func<string> EditCalFactors { get; set; }
            public static global::System.Func<string> EditCalTable { get; set; }
            public static dynamic EditCommonLimit { get; set; }
            public static global::System.Func<string> EditCorrectionGroup { get; set; }
            public static global::System.Func<string> EditCorrectionTitle { get; set; }
            public static dynamic EditCSIRSCtrlCh { get; set; }
            public static global::System.Func<string> EditFilterCoeff { get; set; }
            public static global::System.Func<string> EditFreqListTitle { get; set; }
            public static dynamic EditFrequencyList { get; set; }
            public static global::System.Func<string> EditGuardIntvls { get; set; }
            public static global::System.Func<string> EditLimit { get; set; }
            public static dynamic EditLimitSettings { get; set; }
            public static global::System.Func<string> EditLossTable { get; set; }
            public static global::System.Func<string> EditMask { get; set; }
            public static global::System.Func<string> EditMeasTable { get; set; }
            public static global::System.Func<string> EditMpdcchChannelsTitle { get; set; }
            public static global::System.Func<string> EditNBIoTChannelsTitle { get; set; }
            public static dynamic EditPDCCHCtrlCh { get; set; }
            public static dynamic EditPRSMBMSCtrlCh { get; set; }
            public static dynamic EditRuAllocation { get; set; }
            public static global::System.Func<string> EditScalarLimits { get; set; }
            public static global::System.Func<string> EditTimeGaps { get; set; }
            public static global::System.Func<string> EditTraceLimit { get; set; }
            public static global::System.Func<string> EditUserMapping { get; set; }
            public static dynamic EditUserMappingSlideKey { get; set; }
            public static global::System.Func<string> EditUserMappingTitle2 { get; set; }
            public static global::System.Func<string> EdpcchC8 { get; set; }
            public static dynamic EDR { get; set; }
            public static dynamic Eight { get; set; }
            public static dynamic Eighteen { get; set; }
            public static dynamic EightFrames { get; set; }
            public static dynamic EightFramesShort { get; set; }
            public static global::System.Func<string> ElectricalAttenuation { get; set; }
            public static dynamic Eleven { get; set; }
            public static dynamic EmcStandard { get; set; }
            public static dynamic EmcStdPresetTo { get; set; }
            public static global::System.Func<string> EmcStdTitle { get; set; }
            public static global::System.Func<string> Emitter { get; set; }
            public static global::System.Func<string> EMTCAnalysisEnabled { get; set; }
            public static global::System.Func<dynamic> EMTCAnalysisEnabledWrong { get; set; }
            public static global::System.Func<string> EmtcAutoDetectMode { get; set; }
            public static global::System.Func<string> EmtcCeMode { get; set; }
            public static global::System.Func<string> EmtcConsecutiveSubframeNum { get; set; }
            public static global::System.Func<string> EmtcPdschAbsSubFramNum { get; set; }
            public static global::System.Func<string> EmtcPdschTxSpan { get; set; }
            public static global::System.Func<string> EmtcPuschAbsSubFramNum { get; set; }
            public static global::System.Func<string> EmtcPuschTxSpan { get; set; }
            public static global::System.Func<string> EMTCSetup { get; set; }
            public static global::System.Func<string> Enable { get; set; }
            public static global::System.Func<string> Enabled { get; set; }
            public static dynamic EnableNonStdMeasurementsOneLine { get; set; }
            public static global::System.Func<string> End { get; set; }
            public static dynamic EndOffsetFromTopEnd { get; set; }
            public static global::System.Func<string> ENR { get; set; }
            public static global::System.Func<string> ENRMode { get; set; }
            public static global::System.Func<string> EnrTable { get; set; }
            public static global::System.Func<string> ENRUncertainty { get; set; }
            public static dynamic EnrValue { get; set; }
            public static dynamic EqAndTracking { get; set; }
            public static global::System.Func<string> EqAvgMode { get; set; }
            public static global::System.Func<string> EqSmoothingWindow { get; set; }
            public static global::System.Func<string> EqTraining { get; set; }
            public static global::System.Func<string> EqTrainingMovingAvg { get; set; }
            public static global::System.Func<string> EqTrainingUsingLegacyLTF { get; set; }
            public static global::System.Func<string> EqualizerTitle { get; set; }
            public static global::System.Func<string> EqualizerTraining { get; set; }
            public static global::System.Func<string> EqUseData { get; set; }
            public static global::System.Func<string> EqUseDCPilot { get; set; }
            public static global::System.Func<string> EqUsePilots { get; set; }
            public static global::System.Func<string> EqUsePreamble { get; set; }
            public static dynamic ErrorLog { get; set; }
            public static global::System.Func<string> ErrorReport { get; set; }
            public static global::System.Func<string> EstimatedCarrierPwr { get; set; }
            public static global::System.Func<string> ETC1 { get; set; }
            public static global::System.Func<string> ETC1AttributesAllocContTitle { get; set; }
            public static dynamic ETC1AttributesAllocNonContTitle { get; set; }
            public static global::System.Func<string> ETC1ChannelBw { get; set; }
            public static global::System.Func<string> ETC1ChannelBwNarrow { get; set; }
            public static global::System.Func<string> ETC1MaxCarriers { get; set; }
            public static global::System.Func<string> ETC2 { get; set; }
            public static global::System.Func<string> ETC2CarrierSide { get; set; }
            public static global::System.Func<string> ETC3ChannelBw { get; set; }
            public static dynamic EV3EDR2 { get; set; }
            public static dynamic EV3EDR3 { get; set; }
            public static dynamic EV5EDR2 { get; set; }
            public static dynamic EV5EDR3 { get; set; }
            public static dynamic Evdo { get; set; }
            public static global::System.Func<string> EVM { get; set; }
            public static global::System.Func<string> EVM95Percentile { get; set; }
            public static global::System.Func<string> EvmLimits { get; set; }
            public static global::System.Func<string> EvmMinimization { get; set; }
            public static global::System.Func<string> EvmMinimizationAmp { get; set; }
            public static global::System.Func<string> EvmMinimizationFreq { get; set; }
            public static global::System.Func<string> EvmMinimizationIqImb { get; set; }
            public static global::System.Func<string> EvmMinimizationIqOffset { get; set; }
            public static global::System.Func<string> EvmMinimizationTiming { get; set; }
            public static global::System.Func<string> EVMMinimizationTitle { get; set; }
            public static dynamic EvmMinIQImbalance { get; set; }
            public static global::System.Func<string> EvmNormalizationRef { get; set; }
            public static global::System.Func<string> EvmNormByReference { get; set; }
            public static dynamic EvmResultIQOffset { get; set; }
            public static global::System.Func<string> EvmVsCarrier { get; set; }
            public static dynamic EvmVsChip { get; set; }
            public static global::System.Func<string> EvmVsSymbol { get; set; }
            public static global::System.Func<string> EvmWindowLengthMode { get; set; }
            public static global::System.Func<string> EvmWindowLengthSamp { get; set; }
            public static global::System.Func<string> EVMWindowTitle { get; set; }
            public static global::System.Func<string> ExceptionRuleUsed { get; set; }
            public static global::System.Func<string> Exchange { get; set; }
            public static global::System.Func<string> ExchangeTraces { get; set; }
            public static global::System.Func<string> Expand { get; set; }
            public static global::System.Func<string> ExpandMeters { get; set; }
            public static global::System.Func<string> ExportMaskToFile { get; set; }
            public static global::System.Func<string> ExtAtten { get; set; }
            public static global::System.Func<string> ExtendedFreqLockRange { get; set; }
            public static global::System.Func<string> ExtendedFreqLockRangeWidth { get; set; }
            public static global::System.Func<string> External { get; set; }
            public static global::System.Func<string> ExternalAudioAttenuation { get; set; }
            public static global::System.Func<string> ExternalGainBts { get; set; }
            public static global::System.Func<string> ExternalGainMs { get; set; }
            public static dynamic ExternalGainTitle { get; set; }
            public static global::System.Func<string> ExternalLOSetup { get; set; }
            public static global::System.Func<dynamic> ExternalMixer2Line { get; set; }
            public static global::System.Func<string> ExternalMixerSetup2Line { get; set; }
            public static dynamic ExternalRefCoupling { get; set; }
            public static global::System.Func<string> ExternalRefFreq { get; set; }
            public static global::System.Func<string> ExternalRefFreqDefault { get; set; }
            public static global::System.Func<dynamic> ExtIFIn { get; set; }
            public static global::System.Func<string> ExtIfOut { get; set; }
            public static global::System.Func<string> ExtLOControl { get; set; }
            public static dynamic ExtLOSelectSourceAsDutLO { get; set; }
            public static global::System.Func<string> ExtLOSelectSourceAsSysLO { get; set; }
            public static global::System.Func<string> ExtLOTurnOffWithNote { get; set; }
            public static global::System.Func<string> ExtPaDistribution { get; set; }
            public static global::System.Func<string> ExtPaSpecStyle { get; set; }
            public static global::System.Func<string> ExtPreamp { get; set; }
            public static dynamic ExtraAcquisition { get; set; }
            public static dynamic ExtRefLockBW { get; set; }
            public static global::System.Func<string> Extreme { get; set; }
            public static global::System.Func<string> ExtRfAtten { get; set; }
            public static global::System.Func<string> EyeLen { get; set; }
            public static global::System.Func<string> f1AvgLower { get; set; }
            public static global::System.Func<string> f1AvgUpper { get; set; }
            public static global::System.Func<string> f1f2AvgLower { get; set; }
            public static global::System.Func<string> f2maxLower { get; set; }
            public static global::System.Func<string> FactorF { get; set; }
            public static global::System.Func<string> Fail { get; set; }
            public static dynamic FailMask { get; set; }
            public static global::System.Func<string> Fall { get; set; }
            public static dynamic FallTimeLower { get; set; }
            public static dynamic FallTimeUpper { get; set; }
            public static global::System.Func<string> False { get; set; }
            public static global::System.Func<string> Fast { get; set; }
            public static global::System.Func<string> Fast70usRMSPowerState { get; set; }
            public static dynamic FastAveraging { get; set; }
            public static dynamic FastPeakDetection { get; set; }
            public static global::System.Func<string> FastPower { get; set; }
            public static dynamic FFT { get; set; }
            public static dynamic FftIFGain { get; set; }
            public static global::System.Func<string> FftLength { get; set; }
            public static global::System.Func<string> FFTWidthTitle { get; set; }
            public static global::System.Func<string> FftWindow { get; set; }
            public static global::System.Func<string> FftWindowTitle { get; set; }
            public static global::System.Func<string> Field { get; set; }
            public static dynamic Fifteen { get; set; }
            public static dynamic FifthComponentCarrier { get; set; }
            public static global::System.Func<string> FillTableFromSnsOneLine { get; set; }
            public static global::System.Func<string> FillUsingStartAndStopFreq { get; set; }
            public static global::System.Func<string> Filter { get; set; }
            public static global::System.Func<string> FilterAlpha { get; set; }
            public static global::System.Func<string> FilterBandwidth { get; set; }
            public static global::System.Func<string> FilteredIbw { get; set; }
            public static global::System.Func<string> FilterLength { get; set; }
            public static dynamic Filters { get; set; }
            public static global::System.Func<dynamic> FiltersSettings { get; set; }
            public static global::System.Func<string> FilterType { get; set; }
            public static dynamic Finite { get; set; }
            public static dynamic FirstComponentCarrier { get; set; }
            public static global::System.Func<string> FirstErrorPoint { get; set; }
            public static dynamic FirstRB { get; set; }
            public static dynamic Five { get; set; }
            public static global::System.Func<string> Fixed { get; set; }
            public static global::System.Func<string> FixedFrequency { get; set; }
            public static global::System.Func<string> FixedLoss { get; set; }
            public static global::System.Func<string> Flattop { get; set; }
            public static global::System.Func<string> FMFilterBandwidth { get; set; }
            public static dynamic FMSlope { get; set; }
            public static global::System.Func<string> FMT { get; set; }
            public static dynamic FMTMask { get; set; }
            public static global::System.Func<dynamic> ForceMethod { get; set; }
            public static global::System.Func<string> ForceSelectedMethodOnAllSlots { get; set; }
            public static dynamic Format { get; set; }
            public static dynamic Formats { get; set; }
            public static global::System.Func<string> ForScanOnly { get; set; }
            public static dynamic Four { get; set; }
            public static dynamic FourFrames { get; set; }
            public static dynamic FourFramesShort { get; set; }
            public static dynamic Fourteen { get; set; }
            public static dynamic FourthComponentCarrier { get; set; }
            public static global::System.Func<string> FpowIfGainOffset { get; set; }
            public static global::System.Func<string> FpowRbwMode { get; set; }
            public static global::System.Func<string> Frame { get; set; }
            public static global::System.Func<string> FrameLength { get; set; }
            public static global::System.Func<string> FrameNo { get; set; }
            public static dynamic Frank { get; set; }
            public static dynamic Freq { get; set; }
            public static global::System.Func<string> FreqDomainPosition { get; set; }
            public static global::System.Func<string> FreqDrift { get; set; }
            public static global::System.Func<string> FreqDriftLower { get; set; }
            public static global::System.Func<string> FreqDriftUpper { get; set; }
            public static global::System.Func<string> FreqError { get; set; }
            public static dynamic FreqErrorTolRange { get; set; }
            public static dynamic FreqInterpolation { get; set; }
            public static global::System.Func<string> FreqLine { get; set; }
            public static global::System.Func<string> FreqList { get; set; }
            public static global::System.Func<string> FreqMode { get; set; }
            public static global::System.Func<string> FreqOffset { get; set; }
            public static global::System.Func<string> FreqOffset2M { get; set; }
            public static global::System.Func<string> FreqOffset4M { get; set; }
            public static global::System.Func<string> FreqOffset5M { get; set; }
            public static global::System.Func<string> FreqOffsetI { get; set; }
            public static global::System.Func<string> FreqOffsetIPlusO { get; set; }
            public static dynamic FreqOffsetLower { get; set; }
            public static global::System.Func<string> FreqOffsetO { get; set; }
            public static dynamic FreqOffsetUpper { get; set; }
            public static global::System.Func<string> FreqPrefix { get; set; }
            public static global::System.Func<string> FreqReference { get; set; }
            public static global::System.Func<string> FreqRefInput { get; set; }
            public static global::System.Func<string> FreqStep { get; set; }
            public static global::System.Func<string> FreqSuffix { get; set; }
            public static global::System.Func<string> FreqToList { get; set; }
            public static dynamic FreqToSignal { get; set; }
            public static dynamic Frequency { get; set; }
            public static global::System.Func<string> FrequencyAnnotation { get; set; }
            public static global::System.Func<string> FrequencyError { get; set; }
            public static global::System.Func<string> FrequencyError1 { get; set; }
            public static global::System.Func<string> FrequencyIndex { get; set; }
            public static dynamic FrequencyMean { get; set; }
            public static dynamic FrequencyMeters { get; set; }
            public static dynamic FrequencyOffset { get; set; }
            public static dynamic FrequencyOffsetFromEdge { get; set; }
            public static global::System.Func<string> FrequencyPhaseAnalysisForBpskQpskBarkerFrankPCodes { get; set; }
            public static global::System.Func<string> FrequencyPhaseAnalysisForCWLinearFM { get; set; }
            public static global::System.Func<string> FrequencyPhaseAnalysisForTriangularFM { get; set; }
            public static global::System.Func<string> FrequencyPhaseAnalysisWidth { get; set; }
            public static global::System.Func<string> FrequencyPhaseMeanAndPulseToPulseAnalysis { get; set; }
            public static dynamic FrequencyRange { get; set; }
            public static dynamic FrequencyResolution { get; set; }
            public static global::System.Func<string> FrequencyScan1 { get; set; }
            public static global::System.Func<string> FrequencySetup { get; set; }
            public static global::System.Func<string> FrequencySync { get; set; }
            public static dynamic FrequencyValuesAre { get; set; }
            public static global::System.Func<string> FreqUnit { get; set; }
            public static global::System.Func<string> FromSignalSymbols { get; set; }
            public static global::System.Func<string> FromTrace { get; set; }
            public static global::System.Func<string> FskDeviationReference { get; set; }
            public static dynamic FullDisplayUpdate1Line { get; set; }
            public static global::System.Func<string> FullMetrics { get; set; }
            public static dynamic FullRangeAnalysisMode { get; set; }
            public static global::System.Func<string> FullRangeAtten { get; set; }
            public static global::System.Func<string> FullScale { get; set; }
            public static dynamic FullSpan { get; set; }
            public static global::System.Func<string> FullVectorBackground { get; set; }
            public static global::System.Func<string> Function { get; set; }
            public static global::System.Func<dynamic> FunctionUnavailableWithThisMarkerMode { get; set; }
            public static global::System.Func<dynamic> FunctionUnavailableWithThisMarkerTrace { get; set; }
            public static global::System.Func<string> FunctionValue { get; set; }
            public static global::System.Func<string> FunctionWidth { get; set; }
            public static global::System.Func<string> FuncUnavailableInFastOrRbwMode { get; set; }
            public static global::System.Func<dynamic> FuncUnavailableWithThisMeasType { get; set; }
            public static global::System.Func<dynamic> FuncUnavailableWithThisMeasTypeAndPowerRefType { get; set; }
            public static global::System.Func<string> FuncUnavailableWithThisMetricsSettings { get; set; }
            public static global::System.Func<string> Fundamental { get; set; }
            public static global::System.Func<string> Gain { get; set; }
            public static global::System.Func<string> GainImb { get; set; }
            public static dynamic GainImbQuadSkewCoupling { get; set; }
            public static dynamic Gate { get; set; }
            public static dynamic GateCount { get; set; }
            public static global::System.Func<string> GateDelay { get; set; }
            public static global::System.Func<string> GateDelayCompensation { get; set; }
            public static global::System.Func<string> GateHoldoff { get; set; }
            public static global::System.Func<string> GateLength { get; set; }
            public static global::System.Func<string> GateMethod { get; set; }
            public static dynamic GateSettings { get; set; }
            public static dynamic GateStartDelay { get; set; }
            public static dynamic GateStopDelay { get; set; }
            public static global::System.Func<string> GateTime { get; set; }
            public static global::System.Func<string> GateType { get; set; }
            public static global::System.Func<string> GateView { get; set; }
            public static global::System.Func<string> GateViewStartTime1 { get; set; }
            public static global::System.Func<string> GateViewSweepTime1 { get; set; }
            public static global::System.Func<string> Gaussian { get; set; }
            public static global::System.Func<string> GaussianLine { get; set; }
            public static global::System.Func<string> General { get; set; }
            public static global::System.Func<string> Geography { get; set; }
            public static global::System.Func<string> GFSKAvgPwr { get; set; }
            public static dynamic Global { get; set; }
            public static dynamic GlobalCenterFrequency { get; set; }
            public static dynamic GlobalCF { get; set; }
            public static global::System.Func<string> GlobalEMCStd { get; set; }
            public static dynamic GlobalExtendBandLimitUL { get; set; }
            public static global::System.Func<string> GlobalSettingsTitle { get; set; }
            public static global::System.Func<dynamic> GoToRow { get; set; }
            public static global::System.Func<string> GpibAddressTitle { get; set; }
            public static dynamic Graph { get; set; }
            public static dynamic Graphs { get; set; }
            public static global::System.Func<string> Graticule { get; set; }
            public static dynamic Grid2x2 { get; set; }
            public static dynamic Grid2x3 { get; set; }
            public static dynamic Grid3x2 { get; set; }
            public static global::System.Func<string> Group { get; set; }
            public static global::System.Func<string> GroupAssignment { get; set; }
            public static global::System.Func<string> GroupDelayAperture { get; set; }
            public static global::System.Func<string> GroupHop { get; set; }
            public static global::System.Func<string> GroupHoppingEnabled { get; set; }
            public static dynamic GroupWithoutSymbol { get; set; }
            public static dynamic GsmEdge { get; set; }
            public static global::System.Func<string> GuardDelay { get; set; }
            public static global::System.Func<string> GuardInterval { get; set; }
            public static global::System.Func<string> GuardIntervalSelection { get; set; }
            public static global::System.Func<string> GuardLowerSubcarriers { get; set; }
            public static global::System.Func<string> GuardUpperSubcarriers { get; set; }
            public static global::System.Func<string> Halfframe { get; set; }
            public static global::System.Func<string> Hamming { get; set; }
            public static global::System.Func<string> Hanning { get; set; }
            public static global::System.Func<string> Harmonic { get; set; }
            public static dynamic Harmonics { get; set; }
            public static dynamic HarqAckInfoSize { get; set; }
            public static dynamic HarqAckOffset { get; set; }
            public static global::System.Func<string> Hb16Qam { get; set; }
            public static global::System.Func<string> Hb32Qam { get; set; }
            public static global::System.Func<string> HbQpsk { get; set; }
            public static global::System.Func<string> HeaderInformation { get; set; }
            public static global::System.Func<string> HeGuardIntervalSelection { get; set; }
            public static global::System.Func<string> HeLtfSize { get; set; }
            public static global::System.Func<string> HeOtherGuardInterval { get; set; }
            public static global::System.Func<string> HeSubcarrierSpacing { get; set; }
            public static global::System.Func<string> Hex { get; set; }
            public static dynamic High { get; set; }
            public static dynamic HighestDensityHue1Line { get; set; }
            public static dynamic HighGain { get; set; }
            public static dynamic HighlightSelectedPulsesOnTraces { get; set; }
            public static dynamic Highpass { get; set; }
            public static global::System.Func<string> HighpassFilter { get; set; }
            public static global::System.Func<string> HighpassFilterAbbr { get; set; }
            public static global::System.Func<string> HighSymbolRateHsrBurstHb { get; set; }
            public static dynamic HistogramRange { get; set; }
            public static dynamic Histograms { get; set; }
            public static dynamic Hold { get; set; }
            public static global::System.Func<string> HoldoffType { get; set; }
            public static global::System.Func<string> HoldResult { get; set; }
            public static global::System.Func<string> HOModulation { get; set; }
            public static global::System.Func<string> Hours { get; set; }
            public static dynamic HP8560E { get; set; }
            public static dynamic HP8561E { get; set; }
            public static dynamic HP8562E { get; set; }
            public static dynamic HP8563E { get; set; }
            public static dynamic HP8564E { get; set; }
            public static dynamic HP8565E { get; set; }
            public static dynamic HP8566A { get; set; }
            public static dynamic HP8566B { get; set; }
            public static dynamic HP8568A { get; set; }
            public static dynamic HP8568B { get; set; }
            public static global::System.Func<string> HPFManualFilter { get; set; }
            public static dynamic HspaEnable { get; set; }
            public static dynamic HspaPlusEnable { get; set; }
            public static global::System.Func<string> HsrBurstHb { get; set; }
            public static global::System.Func<string> HSRFilter { get; set; }
            public static global::System.Func<string> HsrPulseShapingFilter { get; set; }
            public static dynamic Hysteresis { get; set; }
            public static global::System.Func<string> ICFT { get; set; }
            public static global::System.Func<string> ICFTLong { get; set; }
            public static global::System.Func<string> ICFTLower { get; set; }
            public static global::System.Func<string> ICFTUpper { get; set; }
            public static global::System.Func<string> IdealStateShape { get; set; }
            public static global::System.Func<string> IdealStateSize { get; set; }
            public static global::System.Func<dynamic> IdnResponse { get; set; }
            public static global::System.Func<string> IExtGain { get; set; }
            public static global::System.Func<string> IF2Out { get; set; }
            public static global::System.Func<string> IFBW { get; set; }
            public static global::System.Func<string> IfDithering { get; set; }
            public static dynamic IFDuplex { get; set; }
            public static global::System.Func<string> IFFixedTitle { get; set; }
            public static global::System.Func<string> IFFlatness { get; set; }
            public static global::System.Func<string> IfFreq { get; set; }
            public static global::System.Func<string> IfGain { get; set; }
            public static global::System.Func<string> IFGainOffset { get; set; }
            public static global::System.Func<string> IFPath { get; set; }
            public static dynamic IFPathTitle { get; set; }
            public static dynamic IFTitle { get; set; }
            public static dynamic IgnoreDropoutsLessThan { get; set; }
            public static global::System.Func<string> ImageProtection { get; set; }
            public static global::System.Func<string> ImmediateAction { get; set; }
            public static global::System.Func<string> ImportMaskFromFile { get; set; }
            public static dynamic IMProductOrder { get; set; }
            public static global::System.Func<string> InactiveAntPathInclude { get; set; }
            public static global::System.Func<string> Include { get; set; }
            public static global::System.Func<string> IncludeDataSubcarriers { get; set; }
            public static dynamic IncludeExtraDataBeforeAndAfter { get; set; }
            public static global::System.Func<string> Independent { get; set; }
            public static global::System.Func<string> Index { get; set; }
            public static global::System.Func<string> Index2 { get; set; }
            public static dynamic Infinite { get; set; }
            public static global::System.Func<string> InfoBw { get; set; }
            public static global::System.Func<string> InfoBwFilterType { get; set; }
            public static global::System.Func<string> InitEqMode { get; set; }
            public static global::System.Func<string> InitEqSymbols { get; set; }
            public static global::System.Func<string> InitialFreqLower { get; set; }
            public static global::System.Func<string> InitialFreqUpper { get; set; }
            public static dynamic Inner { get; set; }
            public static dynamic Input { get; set; }
            public static global::System.Func<string> InputAtten { get; set; }
            public static global::System.Func<dynamic> InputOutput { get; set; }
            public static global::System.Func<string> InputOutputGlobal { get; set; }
            public static global::System.Func<string> InputOutputPreset { get; set; }
            public static dynamic InputOutputTitle { get; set; }
            public static global::System.Func<string> InputRanging { get; set; }
            public static dynamic InputTabTitle { get; set; }
            public static global::System.Func<string> InputZ { get; set; }
            public static dynamic InputZCorrection1 { get; set; }
            public static dynamic InsertRowBelow { get; set; }
            public static global::System.Func<string> InstFreq { get; set; }
            public static global::System.Func<string> InstGainUncertOneLine { get; set; }
            public static global::System.Func<string> InstInputMatch { get; set; }
            public static global::System.Func<string> InstMatchDistribution { get; set; }
            public static global::System.Func<string> InstMatchSpecStyle { get; set; }
            public static global::System.Func<string> InstNFUncertOneLine { get; set; }
            public static global::System.Func<string> IntCal { get; set; }
            public static global::System.Func<string> IntegBw { get; set; }
            public static global::System.Func<string> IntegratedRmsNoiseUnit { get; set; }
            public static global::System.Func<string> IntegrationBW { get; set; }
            public static global::System.Func<string> InterferenceFreqOffset { get; set; }
            public static global::System.Func<string> InterferencePwrPresent { get; set; }
            public static global::System.Func<string> InterferenceRegion { get; set; }
            public static global::System.Func<string> Intermod { get; set; }
            public static global::System.Func<string> IntermodNulling { get; set; }
            public static global::System.Func<string> InternalPreamp { get; set; }
            public static dynamic InternalPreampAuto { get; set; }
            public static dynamic InternalPreampMeters { get; set; }
            public static dynamic InternalPreampScan { get; set; }
            public static global::System.Func<string> InternalPreampSingleLine { get; set; }
            public static global::System.Func<string> Interpolation { get; set; }
            public static global::System.Func<string> IntervalFunction { get; set; }
            public static global::System.Func<string> IntervalLeft { get; set; }
            public static global::System.Func<string> IntervalRight { get; set; }
            public static global::System.Func<string> IntervalSpan { get; set; }
            public static global::System.Func<string> IntPA { get; set; }
            public static dynamic InvalidCharacterDetection { get; set; }
            public static dynamic Invert { get; set; }
            public static global::System.Func<string> IProbe { get; set; }
            public static global::System.Func<string> IQ { get; set; }
            public static global::System.Func<string> IQCalOut { get; set; }
            public static global::System.Func<string> IqChips { get; set; }
            public static global::System.Func<string> IqCompensation { get; set; }
            public static global::System.Func<string> IqFreqResponse { get; set; }
            public static global::System.Func<string> IqGain { get; set; }
            public static global::System.Func<string> IQGainImbalance { get; set; }
            public static global::System.Func<string> IQImbalanceFreqComp { get; set; }
            public static global::System.Func<dynamic> IQInput2Line { get; set; }
            public static dynamic IQMeasuredPolar { get; set; }
            public static dynamic IqNormalize { get; set; }
            public static global::System.Func<string> IQOffset { get; set; }
            public static global::System.Func<string> IQOffsetComp { get; set; }
            public static global::System.Func<string> IQOffsetCompensation { get; set; }
            public static global::System.Func<string> IQOriginOffset { get; set; }
            public static global::System.Func<string> IqOriginOffset1 { get; set; }
            public static global::System.Func<string> IQPath { get; set; }
            public static global::System.Func<string> IqPoints { get; set; }
            public static global::System.Func<string> IqPointsOffset { get; set; }
            public static global::System.Func<string> IqPolarVectorConstellation { get; set; }
            public static global::System.Func<string> IQQuadError { get; set; }
            public static dynamic IqQuadratureSkew { get; set; }
            public static global::System.Func<string> IqRotation { get; set; }
            public static global::System.Func<string> IQRotation1 { get; set; }
            public static global::System.Func<string> IQSetupTitle { get; set; }
            public static global::System.Func<string> IqSymbolDerotation { get; set; }
            public static dynamic IQSymbolPolar { get; set; }
            public static dynamic IQWaveformTitle { get; set; }
            public static global::System.Func<string> IRange { get; set; }
            public static global::System.Func<string> IsCarrierAllocated { get; set; }
            public static global::System.Func<string> JitterRms { get; set; }
            public static global::System.Func<string> Kb110Db { get; set; }
            public static global::System.Func<string> Kb70db { get; set; }
            public static global::System.Func<string> Kb90dB { get; set; }
            public static global::System.Func<string> KChipsEvm1 { get; set; }
            public static dynamic KSKTolerance { get; set; }
            public static global::System.Func<dynamic> LandRCar { get; set; }
            public static global::System.Func<string> LandRCarriers { get; set; }
            public static global::System.Func<dynamic> LastCalibration { get; set; }
            public static dynamic LastSpan { get; set; }
            public static global::System.Func<string> Layer1 { get; set; }
            public static global::System.Func<string> Layer2 { get; set; }
            public static global::System.Func<string> Layer3 { get; set; }
            public static global::System.Func<string> Layer4 { get; set; }
            public static global::System.Func<string> LayerIndex { get; set; }
            public static global::System.Func<string> Layout { get; set; }
            public static dynamic LE { get; set; }
            public static dynamic LE1MRef { get; set; }
            public static dynamic LE2MRef { get; set; }
            public static dynamic LECodeRef { get; set; }
            public static global::System.Func<string> Left { get; set; }
            public static global::System.Func<string> LeftAfSpectrumOneLine { get; set; }
            public static global::System.Func<string> LeftMetrics { get; set; }
            public static global::System.Func<string> LeftWaveform { get; set; }
            public static global::System.Func<string> LegacyCompatibility { get; set; }
            public static global::System.Func<string> LegacyCompatibilityOneLine { get; set; }
            public static global::System.Func<string> Length { get; set; }
            public static global::System.Func<string> LengthControl { get; set; }
            public static dynamic LEPhy { get; set; }
            public static global::System.Func<string> LERef { get; set; }
            public static dynamic Level { get; set; }
            public static dynamic Limit { get; set; }
            public static global::System.Func<string> Limit12MRmsEvm { get; set; }
            public static global::System.Func<string> Limit16QAMR1B2RmsEvm { get; set; }
            public static global::System.Func<string> Limit16QAMR3B4RmsEvm { get; set; }
            public static global::System.Func<string> Limit18MRmsEvm1 { get; set; }
            public static global::System.Func<string> Limit24MRmsEvm { get; set; }
            public static global::System.Func<string> Limit256QAMR3B4RmsEvm { get; set; }
            public static global::System.Func<string> Limit256QAMR5B6RmsEvm { get; set; }
            public static global::System.Func<string> Limit36MRmsEvm { get; set; }
            public static global::System.Func<string> Limit48MRmsEvm1 { get; set; }
            public static global::System.Func<string> Limit54MRmsEvm { get; set; }
            public static global::System.Func<string> Limit64QAMR2B3RmsEvm { get; set; }
            public static global::System.Func<string> Limit64QAMR3B4RmsEvm { get; set; }
            public static global::System.Func<string> Limit64QAMR5B6RmsEvm { get; set; }
            public static global::System.Func<string> Limit6MRmsEvm { get; set; }
            public static global::System.Func<string> Limit9MRmsEvm { get; set; }
            public static global::System.Func<string> LimitBpskR1B2RepRmsEvm { get; set; }
            public static global::System.Func<string> LimitBpskR1B2RmsEvm { get; set; }
            public static global::System.Func<string> LimitBpskR3B4RmsEvm { get; set; }
            public static global::System.Func<string> LimitChipsEvm { get; set; }
            public static global::System.Func<string> LimitExceptionRule { get; set; }
            public static dynamic LimitExceptionState { get; set; }
            public static global::System.Func<string> LimitFar { get; set; }
            public static global::System.Func<string> LimitForDeltaTitle { get; set; }
            public static dynamic LimitInterpolation { get; set; }
            public static global::System.Func<string> LimitLines { get; set; }
            public static dynamic LimitMask { get; set; }
            public static global::System.Func<string> LimitMaskState { get; set; }
            public static global::System.Func<string> LimitNear { get; set; }
            public static global::System.Func<string> LimitQpskR1B2RmsEvm { get; set; }
            public static global::System.Func<string> LimitQpskR3B4RmsEvm { get; set; }
            public static global::System.Func<string> LimitRel { get; set; }
            public static global::System.Func<string> Limits { get; set; }
            public static global::System.Func<string> LimitsSetup { get; set; }
            public static dynamic LimitsTable { get; set; }
            public static dynamic LimitsTitle { get; set; }
            public static global::System.Func<string> LimitTest { get; set; }
            public static dynamic LinearFM { get; set; }
            public static global::System.Func<string> Lines { get; set; }
            public static global::System.Func<string> LisnControlSettings { get; set; }
            public static global::System.Func<string> LisnControlSettingsMeasure { get; set; }
            public static dynamic List { get; set; }
            public static global::System.Func<string> LMHChannel { get; set; }
            public static global::System.Func<dynamic> LO1Out { get; set; }
            public static global::System.Func<string> LoBandLock { get; set; }
            public static dynamic Location { get; set; }
            public static global::System.Func<string> LockOff { get; set; }
            public static global::System.Func<string> LockOn { get; set; }
            public static dynamic LOCommands { get; set; }
            public static global::System.Func<string> LoDither { get; set; }
            public static global::System.Func<string> LoFeedthruNulling { get; set; }
            public static global::System.Func<string> LOFixedTitle { get; set; }
            public static global::System.Func<string> LoFreq { get; set; }
            public static dynamic LogAccy { get; set; }
            public static global::System.Func<string> LogDiff { get; set; }
            public static global::System.Func<string> Logging { get; set; }
            public static global::System.Func<string> Logo { get; set; }
            public static global::System.Func<string> LogOffset { get; set; }
            public static global::System.Func<string> LogPercentOfFreq { get; set; }
            public static global::System.Func<string> LogPwrAvg { get; set; }
            public static dynamic LogPwrVideo { get; set; }
            public static global::System.Func<string> LogRatio { get; set; }
            public static global::System.Func<string> LOMode { get; set; }
            public static global::System.Func<string> LOPower { get; set; }
            public static global::System.Func<string> LOSelect { get; set; }
            public static dynamic LOSettings { get; set; }
            public static global::System.Func<string> LossComp { get; set; }
            public static global::System.Func<string> LossCompMode { get; set; }
            public static dynamic LossValue { get; set; }
            public static global::System.Func<string> LOTitle { get; set; }
            public static dynamic Lower { get; set; }
            public static global::System.Func<string> LowerAdjacent { get; set; }
            public static dynamic LowerLimitSection1 { get; set; }
            public static dynamic LowerLimitSection2 { get; set; }
            public static global::System.Func<string> Lowermost { get; set; }
            public static dynamic LowerTone { get; set; }
            public static dynamic LowestDensityHue1Line { get; set; }
            public static dynamic LowGain { get; set; }
            public static global::System.Func<string> LowNoisePath { get; set; }
            public static global::System.Func<string> LowpassFilter { get; set; }
            public static global::System.Func<string> LowpassFilterAbbr { get; set; }
            public static dynamic LowSnrEnhancement { get; set; }
            public static global::System.Func<string> LPFManualFilter { get; set; }
            public static global::System.Func<string> LteCcSystemBwTitle { get; set; }
            public static global::System.Func<string> LteEtc2AttrContTitle { get; set; }
            public static dynamic LteEtc2AttrNonContTitle { get; set; }
            public static dynamic LteFdd { get; set; }
            public static global::System.Func<string> LtePdschRbMapping { get; set; }
            public static global::System.Func<string> LtePuschRbMapping { get; set; }
            public static dynamic LteTdd { get; set; }
            public static global::System.Func<string> MagError { get; set; }
            public static dynamic MagnitudeError { get; set; }
            public static dynamic Man { get; set; }
            public static global::System.Func<string> Manual { get; set; }
            public static global::System.Func<string> ManualCoef { get; set; }
            public static global::System.Func<string> ManualCoefficients { get; set; }
            public static global::System.Func<string> ManualFrequency { get; set; }
            public static global::System.Func<string> ManualPower { get; set; }
            public static dynamic ManualTrackDelay { get; set; }
            public static global::System.Func<string> Margin { get; set; }
            public static global::System.Func<string> MarkAll { get; set; }
            public static global::System.Func<string> MarkBit1 { get; set; }
            public static global::System.Func<string> MarkBit2 { get; set; }
            public static global::System.Func<string> Marker { get; set; }
            public static global::System.Func<string> Marker1Polarity { get; set; }
            public static global::System.Func<string> Marker2Polarity { get; set; }
            public static global::System.Func<string> Marker3Polarity { get; set; }
            public static global::System.Func<string> Marker4Polarity { get; set; }
            public static global::System.Func<string> MarkerAmplitude { get; set; }
            public static global::System.Func<string> MarkerBit { get; set; }
            public static global::System.Func<string> MarkerCarrierDeltaTime { get; set; }
            public static global::System.Func<string> MarkerCarrierTime { get; set; }
            public static global::System.Func<string> MarkerChipDeltaTime { get; set; }
            public static global::System.Func<string> MarkerChipTime { get; set; }
            public static global::System.Func<string> MarkerCodeDeltaNumber { get; set; }
            public static global::System.Func<string> MarkerCodeNumber { get; set; }
            public static global::System.Func<string> MarkerCompatibilityOneLine { get; set; }
            public static global::System.Func<string> MarkerCount { get; set; }
            public static global::System.Func<string> MarkerDelta { get; set; }
            public static global::System.Func<string> MarkerDeltaAmplitude { get; set; }
            public static global::System.Func<string> MarkerDeltaBit { get; set; }
            public static global::System.Func<string> MarkerDeltaFrequency { get; set; }
            public static global::System.Func<string> MarkerDeltaTime { get; set; }
            public static global::System.Func<string> MarkerDeltaToCF { get; set; }
            public static global::System.Func<string> MarkerDeltaToSpan { get; set; }
            public static global::System.Func<string> MarkerDeltaXValue { get; set; }
            public static global::System.Func<string> MarkerDespread { get; set; }
            public static global::System.Func<string> MarkerFrequency { get; set; }
            public static dynamic MarkerFunction { get; set; }
            public static dynamic MarkerMeas { get; set; }
            public static global::System.Func<string> MarkerMode { get; set; }
            public static global::System.Func<string> MarkerRouting { get; set; }
            public static global::System.Func<string> MarkerSettingsDiagram { get; set; }
            public static dynamic MarkerSettingsDiagramTitle { get; set; }
            public static global::System.Func<string> MarkerSymbolDeltaTime { get; set; }
            public static global::System.Func<string> MarkerSymbolTime { get; set; }
            public static global::System.Func<string> MarkerTable { get; set; }
            public static dynamic MarkerTableView { get; set; }
            public static dynamic MarkerTime { get; set; }
            public static global::System.Func<string> MarkerToCF { get; set; }
            public static global::System.Func<string> MarkerToCFStep { get; set; }
            public static global::System.Func<string> MarkerToRefLvl { get; set; }
            public static global::System.Func<string> MarkerToStart { get; set; }
            public static global::System.Func<string> MarkerToStop { get; set; }
            public static global::System.Func<string> MarkerToZoneCenter2 { get; set; }
            public static global::System.Func<string> MarkerToZoomCenter2 { get; set; }
            public static global::System.Func<string> MarkerTrace { get; set; }
            public static global::System.Func<string> MarkerWindow { get; set; }
            public static global::System.Func<string> MarkerX { get; set; }
            public static global::System.Func<string> MarkerXValue { get; set; }
            public static global::System.Func<string> MarkerY { get; set; }
            public static global::System.Func<string> MarkerYImag { get; set; }
            public static global::System.Func<string> MarkerZ { get; set; }
            public static global::System.Func<string> MarkerZoom { get; set; }
            public static global::System.Func<string> MarkerZoomOut { get; set; }
            public static global::System.Func<string> MarkerZoomOutFull { get; set; }
            public static global::System.Func<string> MarkSignal { get; set; }
            public static global::System.Func<string> MaskHue { get; set; }
            public static global::System.Func<string> MaskName { get; set; }
            public static global::System.Func<string> MaskOpacity { get; set; }
            public static dynamic MaskOpacityPreview { get; set; }
            public static global::System.Func<string> Masks { get; set; }
            public static dynamic MaskStandard { get; set; }
            public static dynamic MaskState { get; set; }
            public static global::System.Func<string> MaskType { get; set; }
            public static global::System.Func<string> Math { get; set; }
            public static global::System.Func<string> MathFunction { get; set; }
            public static global::System.Func<string> Max { get; set; }
            public static global::System.Func<string> MaxAttenuation { get; set; }
            public static global::System.Func<string> MaxBsRfBw { get; set; }
            public static dynamic MaxCarriers { get; set; }
            public static global::System.Func<string> MaxDriftRate { get; set; }
            public static global::System.Func<string> MaxDriftRateLower { get; set; }
            public static global::System.Func<string> MaxDriftRateUpper { get; set; }
            public static dynamic MaxFftWidth { get; set; }
            public static global::System.Func<string> MaxFreq { get; set; }
            public static global::System.Func<string> MaxHoldState { get; set; }
            public static global::System.Func<string> MaxHoldTrace { get; set; }
            public static dynamic MaximumPulseCount { get; set; }
            public static global::System.Func<string> MaxMixerLevelRule { get; set; }
            public static global::System.Func<string> MaxMixerLevelUxa { get; set; }
            public static global::System.Func<string> MaxPoint { get; set; }
            public static global::System.Func<string> MaxPointPower { get; set; }
            public static global::System.Func<string> MaxPowerOfMcs7 { get; set; }
            public static dynamic MaxPulseWidth { get; set; }
            public static global::System.Func<dynamic> MaxPwrCarInSB { get; set; }
            public static global::System.Func<string> MaxPwrCarrier { get; set; }
            public static global::System.Func<string> MaxPwrCarrierInSubBlock { get; set; }
            public static global::System.Func<string> MaxRampDownTime { get; set; }
            public static global::System.Func<string> MaxRampUpTime { get; set; }
            public static global::System.Func<string> MaxResultLength { get; set; }
            public static dynamic MaxSpectrumFFTLength { get; set; }
            public static dynamic MaxSweepPoints { get; set; }
            public static global::System.Func<string> MaxToMin { get; set; }
            public static dynamic MaxTraces { get; set; }
            public static global::System.Func<string> MaxValue { get; set; }
            public static global::System.Func<string> MBMS { get; set; }
            public static global::System.Func<string> MBSFNActive { get; set; }
            public static dynamic MbsfnAreaId { get; set; }
            public static dynamic MbsfnRegionLength { get; set; }
            public static dynamic MBSFNRSInclude { get; set; }
            public static dynamic MbsfnScaleFactor { get; set; }
            public static global::System.Func<string> MbsfnSubframeConfigArray { get; set; }
            public static global::System.Func<string> MBSFNSubFrameConfiguration { get; set; }
            public static global::System.Func<string> Mcs { get; set; }
            public static global::System.Func<string> MeanPowerEntireTrace { get; set; }
            public static dynamic MeanTransmitPower { get; set; }
            public static global::System.Func<string> MeasAllRefCarriers { get; set; }
            public static dynamic MeasAtCfResultToList { get; set; }
            public static global::System.Func<string> MeasAtMarkerWindow { get; set; }
            public static global::System.Func<string> MeasatMkrResultToList { get; set; }
            public static global::System.Func<string> MeasBarTitle { get; set; }
            public static global::System.Func<string> MeasConfSetting { get; set; }
            public static dynamic MeasDelay { get; set; }
            public static dynamic MeasDisplay { get; set; }
            public static global::System.Func<string> MeasFilter { get; set; }
            public static dynamic MeasInterval { get; set; }
            public static global::System.Func<string> MeasIntSlot { get; set; }
            public static global::System.Func<string> MeasIntSym { get; set; }
            public static global::System.Func<string> MeasMethod { get; set; }
            public static global::System.Func<dynamic> MeasMethodNotAvailWhenSlotPhase { get; set; }
            public static dynamic MeasMethodTitle { get; set; }
            public static global::System.Func<string> MeasMode { get; set; }
            public static dynamic MeasOffset { get; set; }
            public static global::System.Func<string> MeasOffsetSlot { get; set; }
            public static global::System.Func<string> MeasOffsetSym { get; set; }
            public static global::System.Func<string> MeasPreset { get; set; }
            public static dynamic MeasResult { get; set; }
            public static dynamic MeasResults { get; set; }
            public static global::System.Func<string> MeasSettings { get; set; }
            public static global::System.Func<string> MeasSetup { get; set; }
            public static global::System.Func<string> MeasSetupSummaryTable { get; set; }
            public static global::System.Func<string> MeasSetupSummaryTableTitle { get; set; }
            public static dynamic MeasSetupTitle { get; set; }
            public static dynamic MeasStandard { get; set; }
            public static global::System.Func<string> MeasStd { get; set; }
            public static global::System.Func<string> MeasStdShort { get; set; }
            public static dynamic MeasTime { get; set; }
            public static dynamic MeasTimeDiagram { get; set; }
            public static global::System.Func<string> MeasTimeDiagramTwoLine { get; set; }
            public static dynamic MeasType { get; set; }
            public static global::System.Func<string> Measure { get; set; }
            public static dynamic MeasureAtCf { get; set; }
            public static global::System.Func<string> MeasureAtCfWindowTitle { get; set; }
            public static dynamic MeasureAtMarker { get; set; }
            public static global::System.Func<string> MeasureAtMarkerConfig { get; set; }
            public static dynamic MeasureAtMarkerSingle { get; set; }
            public static global::System.Func<string> MeasureAtMarkerWindow2 { get; set; }
            public static global::System.Func<string> MeasureCaps { get; set; }
            public static dynamic MeasureCarrier { get; set; }
            public static dynamic MeasureCarrier2Lines { get; set; }
            public static global::System.Func<string> MeasureConfig { get; set; }
            public static dynamic Measured { get; set; }
            public static global::System.Func<string> MeasuredPower { get; set; }
            public static global::System.Func<string> MeasureFrequencyError { get; set; }
            public static global::System.Func<string> Measurement { get; set; }
            public static global::System.Func<string> MeasurementData { get; set; }
            public static global::System.Func<string> MeasurementFilter { get; set; }
            public static global::System.Func<string> MeasurementItem { get; set; }
            public static dynamic MeasurementList { get; set; }
            public static global::System.Func<string> MeasurementMode { get; set; }
            public static global::System.Func<dynamic> MeasurementNoiseBandwidth { get; set; }
            public static dynamic MeasurementPauseEnable { get; set; }
            public static dynamic MeasurementReport { get; set; }
            public static global::System.Func<string> MeasurementSetup { get; set; }
            public static global::System.Func<string> MeasurementType { get; set; }
            public static global::System.Func<dynamic> MeasureTone { get; set; }
            public static global::System.Func<string> MechanicalAttenuation { get; set; }
            public static global::System.Func<string> MechanicalAttenunationStep { get; set; }
            public static dynamic Medium { get; set; }
            public static dynamic MEQ { get; set; }
            public static global::System.Func<string> Message { get; set; }
            public static dynamic MessageLength { get; set; }
            public static dynamic Meters { get; set; }
            public static dynamic MetersConfig { get; set; }
            public static global::System.Func<dynamic> MetersFreqInBracket { get; set; }
            public static global::System.Func<string> MetersFreqLineSingleLine { get; set; }
            public static dynamic MetersIncr { get; set; }
            public static dynamic MetersMaxToList { get; set; }
            public static dynamic MetersMaxToSignal { get; set; }
            public static global::System.Func<string> MetersRBWLines { get; set; }
            public static dynamic MetersToList { get; set; }
            public static dynamic MetersToSignal { get; set; }
            public static global::System.Func<dynamic> Method { get; set; }
            public static dynamic Metric { get; set; }
            public static global::System.Func<string> Metrics { get; set; }
            public static global::System.Func<string> MetricsSettingsTitle { get; set; }
            public static dynamic MicroWavePathCtrlUxa { get; set; }
            public static global::System.Func<string> MidamblePower { get; set; }
            public static dynamic Middle { get; set; }
            public static global::System.Func<string> MidspanFreq { get; set; }
            public static dynamic MILStd10k { get; set; }
            public static dynamic MILStd10kSupp { get; set; }
            public static dynamic MILStd150k { get; set; }
            public static dynamic MILStd150kSupp { get; set; }
            public static dynamic MILStd1G { get; set; }
            public static dynamic MILStd1GSupp { get; set; }
            public static dynamic MILStd1k { get; set; }
            public static dynamic MILStd1kSupp { get; set; }
            public static dynamic MILStd30M { get; set; }
            public static dynamic MILStd30MSupp { get; set; }
            public static dynamic MILStdMore1G { get; set; }
            public static dynamic MIMO { get; set; }
            public static global::System.Func<string> MimoDecoding { get; set; }
            public static global::System.Func<string> Min { get; set; }
            public static global::System.Func<string> MinAttenuation { get; set; }
            public static global::System.Func<string> MinCarrierLevel { get; set; }
            public static global::System.Func<string> MinFreq { get; set; }
            public static dynamic MinFreqUsingDirectTimeTitle { get; set; }
            public static global::System.Func<string> MinHoldState { get; set; }
            public static global::System.Func<string> MinHoldTrace { get; set; }
            public static dynamic MinimumRho { get; set; }
            public static global::System.Func<string> MinPoint { get; set; }
            public static global::System.Func<string> MinPointPower { get; set; }
            public static dynamic MinPulseWidth { get; set; }
            public static dynamic Minus135DegreeRotation { get; set; }
            public static global::System.Func<string> Minus3dB { get; set; }
            public static dynamic Minus45DegreeRotation { get; set; }
            public static global::System.Func<string> Minus6dB { get; set; }
            public static dynamic Minus90DegreeRotation { get; set; }
            public static global::System.Func<string> Minutes { get; set; }
            public static global::System.Func<string> MinValue { get; set; }
            public static global::System.Func<string> Mirror { get; set; }
            public static dynamic MixerBias { get; set; }
            public static global::System.Func<dynamic> MixerInput2Line { get; set; }
            public static dynamic MixerPath { get; set; }
            public static global::System.Func<string> MixerPresets { get; set; }
            public static global::System.Func<dynamic> MixerSelection { get; set; }
            public static global::System.Func<string> MixingMode { get; set; }
            public static global::System.Func<string> MixingModes { get; set; }
            public static global::System.Func<string> MkrToList { get; set; }
            public static global::System.Func<string> ModAccuracy { get; set; }
            public static global::System.Func<string> ModCharacter { get; set; }
            public static global::System.Func<string> Mode { get; set; }
            public static dynamic ModeIDNResponse { get; set; }
            public static global::System.Func<string> ModelId { get; set; }
            public static global::System.Func<string> ModelNumber { get; set; }
            public static global::System.Func<string> ModeOfOperations { get; set; }
            public static global::System.Func<string> ModifyX { get; set; }
            public static global::System.Func<string> ModifyY { get; set; }
            public static dynamic ModRefPower { get; set; }
            public static global::System.Func<string> ModType { get; set; }
            public static global::System.Func<string> Modulation { get; set; }
            public static global::System.Func<string> ModulationFormat { get; set; }
            public static global::System.Func<string> ModulationFormatTwoLines { get; set; }
            public static global::System.Func<string> ModulationParametersTitle { get; set; }
            public static global::System.Func<string> ModulationRate { get; set; }
            public static global::System.Func<string> ModulationRateShort { get; set; }
            public static dynamic ModulationScheme { get; set; }
            public static global::System.Func<string> ModulationSetup { get; set; }
            public static global::System.Func<string> ModulationT1 { get; set; }
            public static global::System.Func<string> MonoAfSpectrumOneLine { get; set; }
            public static global::System.Func<string> MonoMetrics { get; set; }
            public static global::System.Func<string> MonoSinadBW { get; set; }
            public static global::System.Func<string> MonoWaveform { get; set; }
            public static dynamic MoveDisplayTraceToMarker { get; set; }
            public static dynamic MoveMarkerToDisplayTrace { get; set; }
            public static global::System.Func<string> MoveMarkertoMetersFreq { get; set; }
            public static global::System.Func<string> MoveMeterstoMarkerFreq { get; set; }
            public static dynamic MpdcchAllocation { get; set; }
            public static global::System.Func<string> MpdcchInclude { get; set; }
            public static global::System.Func<string> MpdcchIncludeAlias { get; set; }
            public static global::System.Func<string> MpdcchRb0 { get; set; }
            public static global::System.Func<string> MpdcchRb1 { get; set; }
            public static global::System.Func<string> MpdcchRb2 { get; set; }
            public static global::System.Func<string> MpdcchRb3 { get; set; }
            public static global::System.Func<string> MpdcchRb4 { get; set; }
            public static global::System.Func<string> MpdcchRb5 { get; set; }
            public static global::System.Func<string> MpdcchSet0 { get; set; }
            public static global::System.Func<string> MpdcchSet0NarrowBandIdx { get; set; }
            public static global::System.Func<string> MpdcchSet0RbIdx { get; set; }
            public static global::System.Func<string> MpdcchSet0RbNum { get; set; }
            public static global::System.Func<string> MpdcchSet0ScramblingSeq { get; set; }
            public static global::System.Func<string> MpdcchSet0TxType { get; set; }
            public static global::System.Func<string> MpdcchSet1 { get; set; }
            public static global::System.Func<string> MpdcchSet1Active { get; set; }
            public static global::System.Func<string> MpdcchSet1NarrowBandIdx { get; set; }
            public static global::System.Func<string> MpdcchSet1RbIdx { get; set; }
            public static global::System.Func<string> MpdcchSet1RbNum { get; set; }
            public static global::System.Func<string> MpdcchSet1ScramblingSeq { get; set; }
            public static global::System.Func<string> MpdcchSet1TxType { get; set; }
            public static global::System.Func<string> MpdcchStartSymbol { get; set; }
            public static global::System.Func<string> MPXAfSpectrumOneLine { get; set; }
            public static dynamic MPXMetrics { get; set; }
            public static global::System.Func<string> MpxSinadBW { get; set; }
            public static global::System.Func<string> MPXWaveform { get; set; }
            public static dynamic MS { get; set; }
            public static dynamic MsrCarrierConfigPresetTC4FDD { get; set; }
            public static dynamic MsrLteFddLocationTypeLower { get; set; }
            public static dynamic MsrLteFddLocationTypeLowerLong { get; set; }
            public static dynamic MsrLteFddLocationTypeUpper { get; set; }
            public static dynamic MsrLteFddLocationTypeUpperLong { get; set; }
            public static dynamic MsrNonContigTestConfig { get; set; }
            public static dynamic MsrTestConfig { get; set; }
            public static dynamic MulticarrierBandExtensionTitle { get; set; }
            public static global::System.Func<string> MultiCarrierFilter { get; set; }
            public static global::System.Func<string> MultiFrameAnalysisEnabled { get; set; }
            public static global::System.Func<string> MultiOffset { get; set; }
            public static dynamic MultiOffsetMetrics { get; set; }
            public static global::System.Func<string> MultiplierDenominator { get; set; }
            public static global::System.Func<string> MultiplierNumerator { get; set; }
            public static global::System.Func<string> MultiSlot { get; set; }
            public static dynamic MWPreselAdjust1 { get; set; }
            public static dynamic MWPreselCenter1 { get; set; }
            public static dynamic N1 { get; set; }
            public static global::System.Func<string> n10MHz { get; set; }
            public static global::System.Func<string> n125MHz { get; set; }
            public static global::System.Func<string> n140MHz { get; set; }
            public static global::System.Func<string> n160MHz { get; set; }
            public static global::System.Func<string> n1GHz { get; set; }
            public static global::System.Func<string> n2100Mhz { get; set; }
            public static global::System.Func<string> n255MHz { get; set; }
            public static global::System.Func<string> n25MHz { get; set; }
            public static dynamic N3 { get; set; }
            public static global::System.Func<string> n40MHz { get; set; }
            public static global::System.Func<string> n510MHz { get; set; }
            public static global::System.Func<string> n85MHz { get; set; }
            public static global::System.Func<string> Name { get; set; }
            public static global::System.Func<string> NAnalysisBoundary { get; set; }
            public static global::System.Func<string> Nb16Qam { get; set; }
            public static global::System.Func<string> Nb32Qam { get; set; }
            public static global::System.Func<string> Nb8Psk { get; set; }
            public static dynamic NbAqpskHighScpir { get; set; }
            public static global::System.Func<string> NbAqpskLowScpir { get; set; }
            public static global::System.Func<string> NBIoTAntennaPort { get; set; }
            public static global::System.Func<string> NBIoTNumTxAntenna { get; set; }
            public static global::System.Func<string> NBIoTSlot { get; set; }
            public static global::System.Func<dynamic> NBIoTSlotShort { get; set; }
            public static global::System.Func<string> NbIotSubcarrierSpacing { get; set; }
            public static global::System.Func<string> NBIoTSyncSigAntennaPort { get; set; }
            public static global::System.Func<string> NBIoTTwoFrames { get; set; }
            public static global::System.Func<string> NDbPoints { get; set; }
            public static global::System.Func<string> NDMRS1 { get; set; }
            public static global::System.Func<string> NDMRS2 { get; set; }
            public static global::System.Func<string> NearLimits { get; set; }
            public static global::System.Func<string> Negative { get; set; }
            public static dynamic NegativeLong { get; set; }
            public static global::System.Func<string> NegativePeak { get; set; }
            public static global::System.Func<string> NewMask { get; set; }
            public static global::System.Func<string> Next { get; set; }
            public static global::System.Func<string> NextPeakHigher { get; set; }
            public static global::System.Func<string> NextPeakLower { get; set; }
            public static global::System.Func<string> NextRange { get; set; }
            public static global::System.Func<string> NextSpur { get; set; }
            public static global::System.Func<string> NextSpurLeft { get; set; }
            public static global::System.Func<string> NextSpurRight { get; set; }
            public static global::System.Func<string> NFE { get; set; }
            public static global::System.Func<string> NfigCalibrate { get; set; }
            public static global::System.Func<string> NfigCalibrationType { get; set; }
            public static dynamic NfigSignalPathConfig { get; set; }
            public static global::System.Func<string> NfigSignalPathConfigMessage { get; set; }
            public static dynamic Nine { get; set; }
            public static dynamic Nineteen { get; set; }
            public static dynamic NlfmAnalysis { get; set; }
            public static global::System.Func<string> No { get; set; }
            public static global::System.Func<string> NoCalSourceNotTracking { get; set; }
            public static dynamic NoiseBandwidth { get; set; }
            public static global::System.Func<string> NoiseCancel { get; set; }
            public static global::System.Func<string> NoiseCorr { get; set; }
            public static global::System.Func<string> NoiseCorrection { get; set; }
            public static global::System.Func<string> NoiseFactor { get; set; }
            public static global::System.Func<string> NoiseFigure { get; set; }
            public static global::System.Func<string> NoiseFigureContext { get; set; }
            public static global::System.Func<string> NoiseFigureSysDownConv { get; set; }
            public static global::System.Func<string> NoiseFloor { get; set; }
            public static dynamic NoiseFloorExt { get; set; }
            public static global::System.Func<string> NoiseFloorExtension { get; set; }
            public static dynamic NoiseSource { get; set; }
            public static global::System.Func<string> NoiseSourceMatch { get; set; }
            public static global::System.Func<string> NoiseSourcePreference { get; set; }
            public static global::System.Func<string> NoiseSourceSettlingTime { get; set; }
            public static global::System.Func<string> NoiseSourceState { get; set; }
            public static dynamic NonAllocInclude { get; set; }
            public static global::System.Func<string> NonContiguousInterfereRegion { get; set; }
            public static global::System.Func<string> NonContiguousMeasRegion { get; set; }
            public static dynamic None { get; set; }
            public static dynamic NoneInCapitalLetter { get; set; }
            public static global::System.Func<string> NonzeroPowerCSIRS { get; set; }
            public static global::System.Func<string> Normal { get; set; }
            public static global::System.Func<string> NormalBurstNb { get; set; }
            public static global::System.Func<string> NormalizationTime { get; set; }
            public static dynamic Normalize { get; set; }
            public static dynamic NormalRefLevel { get; set; }
            public static dynamic NormalRefPosition { get; set; }
            public static global::System.Func<string> NormIQTraces { get; set; }
            public static global::System.Func<dynamic> NotAvailableUnlessBBIQMessage { get; set; }
            public static dynamic NoTerminatorCommandsState { get; set; }
            public static global::System.Func<string> NPBCH { get; set; }
            public static global::System.Func<string> NPDCCH { get; set; }
            public static global::System.Func<string> NPRACHPreambleFormat { get; set; }
            public static global::System.Func<string> NPrachSubcarrierOffset { get; set; }
            public static global::System.Func<string> NPSS { get; set; }
            public static global::System.Func<string> NPUSCH { get; set; }
            public static global::System.Func<string> NPUSCHDMRS { get; set; }
            public static global::System.Func<string> NRS { get; set; }
            public static global::System.Func<string> NSCID { get; set; }
            public static global::System.Func<string> NSFreq { get; set; }
            public static global::System.Func<string> NSMatchDistribution { get; set; }
            public static global::System.Func<string> NSMatchSpecStyle { get; set; }
            public static global::System.Func<string> NSSS { get; set; }
            public static global::System.Func<string> Ntc4Carriers { get; set; }
            public static global::System.Func<string> Number { get; set; }
            public static global::System.Func<string> NumberOfCarriers { get; set; }
            public static global::System.Func<string> NumberOfDivisions { get; set; }
            public static dynamic NumberOfPulses { get; set; }
            public static global::System.Func<string> NumberOfRepetitions { get; set; }
            public static global::System.Func<string> NumberOfRUs { get; set; }
            public static global::System.Func<string> NumberOfScans { get; set; }
            public static global::System.Func<string> NumberOfSubcarriers { get; set; }
            public static global::System.Func<string> NumComponentCarriers { get; set; }
            public static global::System.Func<string> NumTxAntenna { get; set; }
            public static dynamic OBStartFreq { get; set; }
            public static dynamic OBStopFreq { get; set; }
            public static global::System.Func<string> OBW { get; set; }
            public static global::System.Func<string> OCC { get; set; }
            public static dynamic Off { get; set; }
            public static dynamic OffPowerInterval { get; set; }
            public static dynamic Offset { get; set; }
            public static global::System.Func<string> OffsetDetector { get; set; }
            public static global::System.Func<string> OffsetFreq { get; set; }
            public static global::System.Func<string> OffsetFreqDefineSingleLine { get; set; }
            public static global::System.Func<string> OffsetFrequency { get; set; }
            public static global::System.Func<string> OffsetFrequency2Lines { get; set; }
            public static global::System.Func<string> OffsetFrequencyList { get; set; }
            public static global::System.Func<string> OffsetLimitsTitle { get; set; }
            public static dynamic OffsetRbwGreaterThan6MHzTitle { get; set; }
            public static dynamic OffsetRbwGreaterThanOrEqualTo1800kHzTitle { get; set; }
            public static dynamic OffsetRbwLessThan1800kHzTitle { get; set; }
            public static dynamic OffsetSetup { get; set; }
            public static global::System.Func<string> OffsetSide { get; set; }
            public static global::System.Func<string> OffsFreq { get; set; }
            public static global::System.Func<string> OK { get; set; }
            public static dynamic On { get; set; }
            public static dynamic One { get; set; }
            public static dynamic OneFrame { get; set; }
            public static dynamic OneSlot { get; set; }
            public static global::System.Func<string> OpenShortCal { get; set; }
            public static global::System.Func<string> Operand1 { get; set; }
            public static global::System.Func<string> Operand2 { get; set; }
            public static dynamic OperatingBand { get; set; }
            public static dynamic Operator { get; set; }
            public static global::System.Func<string> OppositeDirectionPresent { get; set; }
            public static global::System.Func<string> OptimizeEvm { get; set; }
            public static dynamic Option { get; set; }
            public static global::System.Func<string> Options { get; set; }
            public static dynamic OrfsModulation { get; set; }
            public static dynamic OrfsModulationCustomOffsetAndLimits { get; set; }
            public static dynamic OrfsSwitching { get; set; }
            public static dynamic OrfsSwitchingCustomOffsetAndLimits { get; set; }
            public static dynamic OS { get; set; }
            public static dynamic OtherCtrlCh { get; set; }
            public static global::System.Func<string> OtherGuardInterval { get; set; }
            public static dynamic OtherIfGain { get; set; }
            public static global::System.Func<string> OtherLimits { get; set; }
            public static global::System.Func<string> Others { get; set; }
            public static global::System.Func<string> Outer { get; set; }
            public static global::System.Func<string> OuterAndInner { get; set; }
            public static dynamic Output { get; set; }
            public static global::System.Func<string> OutputFormat { get; set; }
            public static global::System.Func<string> OutputPower { get; set; }
            public static global::System.Func<string> OverlayTraces { get; set; }
            public static global::System.Func<string> Overload { get; set; }
            public static dynamic Overshoot { get; set; }
            public static dynamic P1Code { get; set; }
            public static dynamic P2Code { get; set; }
            public static dynamic P3Code { get; set; }
            public static dynamic P4Code { get; set; }
            public static global::System.Func<string> Packet { get; set; }
            public static dynamic PacketType { get; set; }
            public static dynamic ParamCannotBeChangedInFastOrRbwMode { get; set; }
            public static global::System.Func<string> Parameter { get; set; }
            public static dynamic ParameterList { get; set; }
            public static global::System.Func<string> ParameterSet { get; set; }
            public static global::System.Func<string> ParameterSetName { get; set; }
            public static global::System.Func<string> PassBandwidth { get; set; }
            public static global::System.Func<string> Pause { get; set; }
            public static global::System.Func<string> Payload { get; set; }
            public static global::System.Func<string> PayloadLength { get; set; }
            public static global::System.Func<string> PBCHDecodeType { get; set; }
            public static global::System.Func<string> PBCHInclude { get; set; }
            public static global::System.Func<string> PbchRepetitionActive { get; set; }
            public static global::System.Func<string> PbchRepetitionActiveAlias { get; set; }
            public static global::System.Func<string> PbchTitle { get; set; }
            public static global::System.Func<string> Pc99DEvm { get; set; }
            public static global::System.Func<string> Pc99DEvmRate { get; set; }
            public static global::System.Func<string> PCFICHDecodeType { get; set; }
            public static global::System.Func<string> PCFICHInclude { get; set; }
            public static dynamic PCGLength { get; set; }
            public static global::System.Func<string> PCL { get; set; }
            public static global::System.Func<string> PCold { get; set; }
            public static global::System.Func<string> PDCCHAllocationsTitle { get; set; }
            public static global::System.Func<string> PDCCHAllocConst { get; set; }
            public static global::System.Func<string> PDCCHCACrosscarrierSchedulingTitle { get; set; }
            public static global::System.Func<string> PDCCHDecodeType { get; set; }
            public static dynamic PDCCHInclude { get; set; }
            public static global::System.Func<string> PDCCHPowerBoostdBTitle { get; set; }
            public static dynamic PDCCHScaleFactorIncr { get; set; }
            public static dynamic PDSCH { get; set; }
            public static global::System.Func<string> PdschCellSpecificRatio { get; set; }
            public static global::System.Func<string> PDSCHDecodeType { get; set; }
            public static global::System.Func<string> PdschIqRef { get; set; }
            public static dynamic PdschStartOfdmSym { get; set; }
            public static dynamic PdwReferencePower { get; set; }
            public static global::System.Func<string> Peak { get; set; }
            public static dynamic PeakAverageMetrics { get; set; }
            public static global::System.Func<string> PeakAverageNegPk { get; set; }
            public static global::System.Func<string> PeakBurstPower1 { get; set; }
            public static global::System.Func<string> PeakDEvm8DpskUpper { get; set; }
            public static global::System.Func<string> PeakDEvmDQpskUpper { get; set; }
            public static global::System.Func<string> PeakEVM { get; set; }
            public static global::System.Func<string> PeakExcursion { get; set; }
            public static global::System.Func<string> PeakExcursion2Line { get; set; }
            public static global::System.Func<string> PeakHold { get; set; }
            public static global::System.Func<string> PeakHoldTime { get; set; }
            public static global::System.Func<string> PeakPhaseError { get; set; }
            public static dynamic PeakPhaseErrorGmsk { get; set; }
            public static global::System.Func<string> PeakPhaseErrorTwoLines { get; set; }
            public static global::System.Func<string> PeakPlusOnly { get; set; }
            public static dynamic PeakPower { get; set; }
            public static global::System.Func<string> PeakRCDE { get; set; }
            public static global::System.Func<string> PeakRmsUnusedToneError1 { get; set; }
            public static global::System.Func<string> PeakSampleNegPk { get; set; }
            public static global::System.Func<string> PeakSearchAllTraces2 { get; set; }
            public static global::System.Func<string> PeakSearchMode { get; set; }
            public static global::System.Func<string> PeakTable { get; set; }
            public static global::System.Func<string> PeakTableReadout { get; set; }
            public static global::System.Func<string> PeakTableSort { get; set; }
            public static dynamic PeakTableView { get; set; }
            public static global::System.Func<string> PeakThreshold { get; set; }
            public static global::System.Func<string> PeakThreshold2Line { get; set; }
            public static global::System.Func<string> PeakThresholdLine { get; set; }
            public static global::System.Func<string> PeakToMean { get; set; }
            public static global::System.Func<string> PeakToPeakSearch { get; set; }
            public static global::System.Func<string> PeakUpper { get; set; }
            public static global::System.Func<string> PEFLO { get; set; }
            public static global::System.Func<string> PEGRO { get; set; }
            public static dynamic PerAllocationParameters { get; set; }
            public static dynamic PercentOfObwPower { get; set; }
            public static dynamic PercentUnit { get; set; }
            public static global::System.Func<string> Period { get; set; }
            public static dynamic PeriodicSyncSrc { get; set; }
            public static global::System.Func<string> PerMHz { get; set; }
            public static dynamic Persistence { get; set; }
            public static dynamic Phase { get; set; }
            public static dynamic PhaseCompensation { get; set; }
            public static global::System.Func<string> PhaseError { get; set; }
            public static global::System.Func<string> PhaseL1 { get; set; }
            public static global::System.Func<string> PhaseL2 { get; set; }
            public static global::System.Func<string> PhaseL3 { get; set; }
            public static dynamic PhaseModulationPercentOfChip { get; set; }
            public static global::System.Func<string> PhaseN { get; set; }
            public static global::System.Func<string> PhaseNoise { get; set; }
            public static global::System.Func<string> PhaseNoiseCancellation { get; set; }
            public static global::System.Func<string> PhaseNoiseOpt { get; set; }
            public static global::System.Func<string> PhaseNoiseOptimization { get; set; }
            public static dynamic PhaseSlashDelay { get; set; }
            public static global::System.Func<string> PhaseTrellisOffset { get; set; }
            public static global::System.Func<string> PhaseVsFreq { get; set; }
            public static dynamic PHICHAlloc { get; set; }
            public static dynamic PHICHDespread { get; set; }
            public static dynamic PHICHDuration { get; set; }
            public static dynamic PHICHInclude { get; set; }
            public static global::System.Func<string> PHICHMiDefinition { get; set; }
            public static dynamic PHICHScaleFactorIncr { get; set; }
            public static global::System.Func<string> PHICHTitle { get; set; }
            public static global::System.Func<string> PHot { get; set; }
            public static global::System.Func<string> PilotAidedTimingEst { get; set; }
            public static global::System.Func<string> PilotEVM { get; set; }
            public static global::System.Func<string> PkActiveCde { get; set; }
            public static global::System.Func<string> PkCde { get; set; }
            public static global::System.Func<string> PkToPkOnly { get; set; }
            public static global::System.Func<string> PkToPkSearch { get; set; }
            public static global::System.Func<string> Playback { get; set; }
            public static global::System.Func<string> PlaybackConfig { get; set; }
            public static dynamic Plus135DegreeRotation { get; set; }
            public static dynamic Plus180DegreeRotation { get; set; }
            public static dynamic Plus45DegreeRotation { get; set; }
            public static dynamic Plus90DegreeRotation { get; set; }
            public static global::System.Func<string> PMCHInclude { get; set; }
            public static dynamic PmchScaleFactorArray { get; set; }
            public static global::System.Func<string> PMError { get; set; }
            public static global::System.Func<string> PMNotReady { get; set; }
            public static global::System.Func<string> Points { get; set; }
            public static global::System.Func<string> PointsPerRBW { get; set; }
            public static global::System.Func<string> PointsPerSymbol { get; set; }
            public static global::System.Func<string> PointTrigger { get; set; }
            public static global::System.Func<string> PolarModAlign { get; set; }
            public static dynamic PolyCoefOrder { get; set; }
            public static dynamic PolyFitTimeUnit { get; set; }
            public static global::System.Func<string> Port { get; set; }
            public static global::System.Func<string> Positive { get; set; }
            public static dynamic PositiveLong { get; set; }
            public static global::System.Func<string> PostBurstOffPwr { get; set; }
            public static global::System.Func<string> Power { get; set; }
            public static global::System.Func<string> Power70usRMSTraceState { get; set; }
            public static dynamic PowerBoost { get; set; }
            public static global::System.Func<string> PowerBoostdB { get; set; }
            public static global::System.Func<string> PowerCtrlLevel { get; set; }
            public static global::System.Func<string> PowerdB { get; set; }
            public static global::System.Func<string> PowerDiff { get; set; }
            public static dynamic PowerLimit { get; set; }
            public static dynamic PowerMeter { get; set; }
            public static global::System.Func<string> PowerMeterConfig { get; set; }
            public static global::System.Func<string> PowerPrefix { get; set; }
            public static global::System.Func<string> PowerPresent { get; set; }
            public static global::System.Func<string> PowerRef { get; set; }
            public static global::System.Func<string> PowerRef2Lines { get; set; }
            public static global::System.Func<string> PowerRefType { get; set; }
            public static global::System.Func<string> PowerResults { get; set; }
            public static dynamic PowerRMS { get; set; }
            public static dynamic PowerSensor { get; set; }
            public static global::System.Func<string> PowerSuffix { get; set; }
            public static global::System.Func<string> PowerSum { get; set; }
            public static dynamic PowerSweep { get; set; }
            public static global::System.Func<string> PRACH { get; set; }
            public static global::System.Func<string> PrachConfigIdx { get; set; }
            public static global::System.Func<string> PrachCSConfig { get; set; }
            public static global::System.Func<string> PrachCSSet { get; set; }
            public static global::System.Func<string> PrachMessage { get; set; }
            public static dynamic PrachNoiseFloor { get; set; }
            public static global::System.Func<string> PrachNRAprb { get; set; }
            public static dynamic PrachPowerMetrics { get; set; }
            public static global::System.Func<string> PrachPreamble { get; set; }
            public static global::System.Func<string> PRACHPreambleFormat { get; set; }
            public static global::System.Func<string> PrachPreambleID { get; set; }
            public static global::System.Func<string> PrachRootSeqIdx { get; set; }
            public static global::System.Func<string> PrachSyncResource { get; set; }
            public static global::System.Func<string> PRB { get; set; }
            public static global::System.Func<string> PRBEnd { get; set; }
            public static global::System.Func<string> PRBStart { get; set; }
            public static global::System.Func<string> PreAdjustForMinClipping { get; set; }
            public static global::System.Func<string> Preamble { get; set; }
            public static global::System.Func<string> PreambleFormat { get; set; }
            public static dynamic PreambleLength { get; set; }
            public static global::System.Func<string> PreambleSignature { get; set; }
            public static dynamic PreambleSignatureLong { get; set; }
            public static global::System.Func<string> Preamp { get; set; }
            public static global::System.Func<string> PreBurstOffPwr { get; set; }
            public static global::System.Func<string> PreCpLengthMode { get; set; }
            public static global::System.Func<string> PredefinedParametersTitle { get; set; }
            public static dynamic Predemod { get; set; }
            public static global::System.Func<string> Preferences { get; set; }
            public static dynamic PreselCenter { get; set; }
            public static global::System.Func<string> Present { get; set; }
            public static global::System.Func<string> PresetAllTracesSingle { get; set; }
            public static global::System.Func<string> PresetClear { get; set; }
            public static dynamic PresetGroup { get; set; }
            public static global::System.Func<string> PresetStandard { get; set; }
            public static global::System.Func<string> PresetToDwGPUpLenConfig { get; set; }
            public static global::System.Func<string> PresetToStandard { get; set; }
            public static global::System.Func<string> PresetToStandardTitle { get; set; }
            public static global::System.Func<string> PresetToUlDlConfig { get; set; }
            public static global::System.Func<string> Pri { get; set; }
            public static global::System.Func<string> ProbabilityOfTimeOneLine { get; set; }
            public static global::System.Func<string> Prs { get; set; }
            public static global::System.Func<string> PRSActive { get; set; }
            public static dynamic PrsConfigIndex { get; set; }
            public static dynamic PRSInclude { get; set; }
            public static dynamic PrsNprs { get; set; }
            public static global::System.Func<string> PscrambleCode { get; set; }
            public static global::System.Func<string> PsdLimit { get; set; }
            public static global::System.Func<string> PsdRef { get; set; }
            public static global::System.Func<string> PsdReference { get; set; }
            public static global::System.Func<string> PsdUnit { get; set; }
            public static global::System.Func<string> PsdUnitTitle { get; set; }
            public static global::System.Func<string> PSSInclude { get; set; }
            public static global::System.Func<string> PUCCH { get; set; }
            public static global::System.Func<string> PUCCHDecodeType { get; set; }
            public static global::System.Func<string> PUCCHDMRS { get; set; }
            public static dynamic PUCCHPerSlotParameters { get; set; }
            public static global::System.Func<string> Pulse { get; set; }
            public static dynamic PulseDescriptorWord { get; set; }
            public static dynamic PulseDescriptorWordFullRecording { get; set; }
            public static dynamic PulseNumber { get; set; }
            public static dynamic PulseTableFullRecording { get; set; }
            public static dynamic PulseWidth { get; set; }
            public static global::System.Func<string> PUSCH { get; set; }
            public static global::System.Func<string> PuschAutoSyncSlot { get; set; }
            public static global::System.Func<string> PUSCHDecodeType { get; set; }
            public static global::System.Func<string> PuschDftSwap { get; set; }
            public static global::System.Func<string> PUSCHDMRS { get; set; }
            public static dynamic PUSCHPerSlotParameters { get; set; }
            public static global::System.Func<string> PUSCHPUCCHDecodeParams { get; set; }
            public static global::System.Func<string> PwrIntegBW { get; set; }
            public static global::System.Func<string> PxiSrcTrigOutTitle { get; set; }
            public static global::System.Func<string> QAM64RCDE { get; set; }
            public static global::System.Func<string> QExtGain { get; set; }
            public static global::System.Func<string> QgainCoupled { get; set; }
            public static global::System.Func<string> QProbe { get; set; }
            public static dynamic Qpsk { get; set; }
            public static global::System.Func<string> QRange { get; set; }
            public static global::System.Func<string> QSameAsI { get; set; }
            public static global::System.Func<string> QuadError { get; set; }
            public static dynamic QuadMetrics { get; set; }
            public static global::System.Func<string> QuadratureError { get; set; }
            public static dynamic Radio { get; set; }
            public static dynamic RadioBand { get; set; }
            public static dynamic RadioDevice { get; set; }
            public static global::System.Func<string> RadioFormat { get; set; }
            public static global::System.Func<string> RadioSettings { get; set; }
            public static global::System.Func<string> RadioStandardPresets { get; set; }
            public static dynamic RadioStd { get; set; }
            public static global::System.Func<string> RadioStdDetection { get; set; }
            public static global::System.Func<string> RaisedCosine { get; set; }
            public static global::System.Func<string> RampLineState { get; set; }
            public static global::System.Func<string> RampTimeLength { get; set; }
            public static dynamic Range { get; set; }
            public static dynamic Range2SwitchingLevel { get; set; }
            public static dynamic Range3SwitchingLevel { get; set; }
            public static global::System.Func<string> RangeHold { get; set; }
            public static global::System.Func<string> RangePresetTo { get; set; }
            public static global::System.Func<string> RangeSettings { get; set; }
            public static global::System.Func<string> RangeSwitching { get; set; }
            public static global::System.Func<string> RangeTable { get; set; }
            public static dynamic RangeTableTitle { get; set; }
            public static global::System.Func<string> RangeToSA { get; set; }
            public static dynamic RaRntiRange { get; set; }
            public static dynamic Raster { get; set; }
            public static global::System.Func<string> RatioMode { get; set; }
            public static dynamic RatioReference { get; set; }
            public static dynamic RawDemodWaveform { get; set; }
            public static dynamic RBAutoDetect { get; set; }
            public static global::System.Func<string> RbAutoDetectEnabledTitle { get; set; }
            public static global::System.Func<string> RbAutoDetectMode { get; set; }
            public static global::System.Func<dynamic> RbAutoDetectModeWrong { get; set; }
            public static global::System.Func<string> RbAutoDetectULPowerLevels { get; set; }
            public static global::System.Func<dynamic> RbAutoDetectWrong { get; set; }
            public static global::System.Func<string> RBOffset { get; set; }
            public static dynamic RBW { get; set; }
            public static global::System.Func<dynamic> RbwAuto { get; set; }
            public static global::System.Func<string> RbwFilterBW { get; set; }
            public static global::System.Func<string> RbwFilterType { get; set; }
            public static dynamic RbwSpotOffset1 { get; set; }
            public static global::System.Func<string> RcdedB { get; set; }
            public static dynamic RdsRbds { get; set; }
            public static global::System.Func<string> Recal { get; set; }
            public static global::System.Func<string> RecalledPdwSetup { get; set; }
            public static global::System.Func<string> RecallFrom { get; set; }
            public static global::System.Func<string> Recording { get; set; }
            public static global::System.Func<string> RefCarrier { get; set; }
            public static global::System.Func<string> RefCarrierFreqLong { get; set; }
            public static dynamic RefCarrierPower { get; set; }
            public static global::System.Func<dynamic> RefCarrNotAvailWhenNumOfCarrIsOne { get; set; }
            public static global::System.Func<dynamic> RefCarrNotAvailWhenTypeNotCarrierIndx { get; set; }
            public static global::System.Func<string> RefDeviation { get; set; }
            public static dynamic Reference { get; set; }
            public static global::System.Func<string> ReferenceCalFactor { get; set; }
            public static dynamic ReferenceCarrier { get; set; }
            public static global::System.Func<string> ReferenceCarrierPower { get; set; }
            public static global::System.Func<string> ReferenceCC { get; set; }
            public static global::System.Func<string> ReferenceFilter { get; set; }
            public static dynamic ReferenceHue { get; set; }
            public static dynamic ReferenceHuePosn { get; set; }
            public static global::System.Func<string> ReferenceIQ { get; set; }
            public static dynamic ReferencePdwScoring { get; set; }
            public static global::System.Func<string> ReferencePosition { get; set; }
            public static global::System.Func<string> ReferencePower { get; set; }
            public static dynamic ReferencePowerOffset { get; set; }
            public static global::System.Func<string> ReferencePowerRBW { get; set; }
            public static dynamic ReferencePowerType { get; set; }
            public static global::System.Func<string> ReferencePulses { get; set; }
            public static global::System.Func<string> ReferenceSelection { get; set; }
            public static dynamic ReferenceTime { get; set; }
            public static global::System.Func<string> RefFilter { get; set; }
            public static global::System.Func<string> RefGeneration { get; set; }
            public static dynamic RefImpedance { get; set; }
            public static global::System.Func<string> RefLevel { get; set; }
            public static global::System.Func<string> RefLevelOffset { get; set; }
            public static global::System.Func<string> RefLevelOffsetUxa { get; set; }
            public static global::System.Func<string> RefLine { get; set; }
            public static dynamic RefLockBW { get; set; }
            public static global::System.Func<string> RefLockBwCrossOver { get; set; }
            public static dynamic RefPowerAverage { get; set; }
            public static global::System.Func<string> Refresh { get; set; }
            public static global::System.Func<string> RefreshUsbMixerConnection1 { get; set; }
            public static global::System.Func<string> RefSymbol { get; set; }
            public static global::System.Func<string> RefSymbolPosition { get; set; }
            public static global::System.Func<string> RefTrace { get; set; }
            public static global::System.Func<string> RefValue { get; set; }
            public static dynamic RefWindowType { get; set; }
            public static dynamic Relative { get; set; }
            public static global::System.Func<string> RelativeConstellationErrorCommon { get; set; }
            public static global::System.Func<string> RelativeConstellationErrorTriggerBased { get; set; }
            public static global::System.Func<string> RelativeConstellationErrorTriggerBasedSmallPower { get; set; }
            public static global::System.Func<string> RelativeconstellationErrorWithDcm { get; set; }
            public static global::System.Func<string> RelativeConstellationErrorWithoutDcm { get; set; }
            public static global::System.Func<string> RelativeTo { get; set; }
            public static global::System.Func<string> RelativeToCf { get; set; }
            public static global::System.Func<string> RelativeToRl { get; set; }
            public static global::System.Func<string> RelativeTrigLevel { get; set; }
            public static global::System.Func<string> RelAvgPwr { get; set; }
            public static dynamic RelLimit { get; set; }
            public static global::System.Func<dynamic> RelLimitCar { get; set; }
            public static global::System.Func<dynamic> RelLimitLevelDeltaOffsetTitle { get; set; }
            public static global::System.Func<dynamic> RelLimitPsd { get; set; }
            public static global::System.Func<string> ReloadCorrectionFromFileSingleLine { get; set; }
            public static global::System.Func<string> RelPeakUpper { get; set; }
            public static global::System.Func<string> RelPeakUpperBraced { get; set; }
            public static global::System.Func<string> RelPwrLower { get; set; }
            public static global::System.Func<string> RelPwrUpper { get; set; }
            public static global::System.Func<string> RelTxPower { get; set; }
            public static global::System.Func<string> RemeasureType { get; set; }
            public static global::System.Func<string> RemoveFile { get; set; }
            public static dynamic RemoveMean { get; set; }
            public static dynamic RemoveSecondOrder { get; set; }
            public static dynamic RemoveSlope { get; set; }
            public static global::System.Func<dynamic> RenameUserView { get; set; }
            public static dynamic RepeatIndex { get; set; }
            public static dynamic ReplaceInBracket { get; set; }
            public static global::System.Func<dynamic> ReSaveUserView { get; set; }
            public static global::System.Func<string> ResBw { get; set; }
            public static dynamic ResBWMeters { get; set; }
            public static global::System.Func<string> ResBwScan { get; set; }
            public static global::System.Func<string> Reset { get; set; }
            public static global::System.Func<string> ResetExceededLimit { get; set; }
            public static global::System.Func<string> ResetOffsetDisplay { get; set; }
            public static dynamic ResetPeakHold { get; set; }
            public static dynamic ResetPeakHoldOnFreqChange { get; set; }
            public static global::System.Func<string> Resolution { get; set; }
            public static dynamic ResourceMapping { get; set; }
            public static dynamic Response { get; set; }
            public static global::System.Func<string> Restart { get; set; }
            public static global::System.Func<string> RestartAveraging { get; set; }
            public static global::System.Func<string> RestartMaxHold { get; set; }
            public static global::System.Func<string> RestartMinHold { get; set; }
            public static global::System.Func<dynamic> RestoreLayoutToDefault { get; set; }
            public static dynamic Result { get; set; }
            public static global::System.Func<string> ResultLength { get; set; }
            public static dynamic ResultLengthAuto { get; set; }
            public static global::System.Func<string> ResultLengthCaptureInterval { get; set; }
            public static dynamic ResultMetrics { get; set; }
            public static dynamic ResultSummary { get; set; }
            public static dynamic ResultTable { get; set; }
            public static dynamic ResultTables { get; set; }
            public static global::System.Func<string> ResultType { get; set; }
            public static global::System.Func<string> Resume { get; set; }
            public static dynamic ReverseSweepCapable { get; set; }
            public static global::System.Func<string> RFBandLockWithNote { get; set; }
            public static global::System.Func<string> RFBandwidth { get; set; }
            public static global::System.Func<string> RFCalibrator { get; set; }
            public static global::System.Func<string> RFCalibratorNote { get; set; }
            public static global::System.Func<string> RfCarrierSuppression { get; set; }
            public static dynamic RFCoupling { get; set; }
            public static dynamic RFCouplingNote { get; set; }
            public static global::System.Func<string> RfEnvelope { get; set; }
            public static global::System.Func<string> RfFlatnessVideoShift { get; set; }
            public static global::System.Func<string> RfFreq { get; set; }
            public static global::System.Func<string> RFInput { get; set; }
            public static global::System.Func<dynamic> RFInput2Line { get; set; }
            public static dynamic RfInputPort { get; set; }
            public static global::System.Func<string> RfInputRanging { get; set; }
            public static global::System.Func<string> RFOutput { get; set; }
            public static global::System.Func<string> RfOutputPort { get; set; }
            public static dynamic RFOutputPresetOff { get; set; }
            public static dynamic RfPort { get; set; }
            public static global::System.Func<string> RFPreselector { get; set; }
            public static dynamic RFResBW { get; set; }
            public static dynamic RfSpectrum { get; set; }
            public static global::System.Func<string> RfSyncDelay { get; set; }
            public static global::System.Func<string> Rho { get; set; }
            public static global::System.Func<string> RHold { get; set; }
            public static global::System.Func<string> Right { get; set; }
            public static global::System.Func<string> RightAfSpectrumOneLine { get; set; }
            public static global::System.Func<string> RightMetrics { get; set; }
            public static global::System.Func<string> RightWaveform { get; set; }
            public static dynamic RiInfoSize { get; set; }
            public static dynamic RiOffset { get; set; }
            public static global::System.Func<string> Ripple { get; set; }
            public static global::System.Func<string> RippleAnalysis { get; set; }
            public static global::System.Func<string> Rise { get; set; }
            public static dynamic RiseTimeLower { get; set; }
            public static dynamic RiseTimeUpper { get; set; }
            public static global::System.Func<string> RlbcAdvisoriesEnabled { get; set; }
            public static dynamic RlbcAttenuationOffset { get; set; }
            public static dynamic RlbcCommandLogEnabled { get; set; }
            public static dynamic RlbcEmulationMode { get; set; }
            public static dynamic RlbcLimitFrequencyRules { get; set; }
            public static dynamic RlbcLimitSwpTime { get; set; }
            public static dynamic RlbcSweepTimeRules { get; set; }
            public static global::System.Func<string> RLCSystemOpt { get; set; }
            public static global::System.Func<string> RLCUserOpt { get; set; }
            public static global::System.Func<string> RmsAskError { get; set; }
            public static global::System.Func<string> RmsDEvm8DpskUpper { get; set; }
            public static global::System.Func<string> RmsDEvmDQpskUpper { get; set; }
            public static global::System.Func<string> RMSEVM { get; set; }
            public static global::System.Func<string> RmsFskError { get; set; }
            public static global::System.Func<string> RMSMagError { get; set; }
            public static global::System.Func<string> RmsMagError1 { get; set; }
            public static global::System.Func<string> RMSOffsetEVM { get; set; }
            public static global::System.Func<string> RMSOnly { get; set; }
            public static global::System.Func<string> RMSPhaseError { get; set; }
            public static global::System.Func<string> RmsPhaseError1 { get; set; }
            public static dynamic RmsPhaseErrorGmsk { get; set; }
            public static global::System.Func<string> RMSPhaseErrorTwoLines { get; set; }
            public static dynamic RMSRatio { get; set; }
            public static dynamic RmsUpperCase { get; set; }
            public static global::System.Func<string> RNTI { get; set; }
            public static global::System.Func<string> RNTIDCISettings { get; set; }
            public static global::System.Func<string> RootRaisedCosine { get; set; }
            public static global::System.Func<string> RootShortNyquist { get; set; }
            public static dynamic RootString { get; set; }
            public static global::System.Func<string> RoundPowerToStd { get; set; }
            public static dynamic RrcFilter { get; set; }
            public static global::System.Func<string> RrcFilterAlpha { get; set; }
            public static global::System.Func<string> RrcFilterBw { get; set; }
            public static global::System.Func<string> RrcWeightedTitle { get; set; }
            public static global::System.Func<string> RrcWeightingOffsets { get; set; }
            public static dynamic RSInclude { get; set; }
            public static global::System.Func<string> RsPrs { get; set; }
            public static dynamic RST { get; set; }
            public static global::System.Func<string> RSwitching { get; set; }
            public static global::System.Func<string> Ru { get; set; }
            public static global::System.Func<string> RuAllocation { get; set; }
            public static global::System.Func<string> RuAllocationDiagram { get; set; }
            public static global::System.Func<string> RuArrangementIndex { get; set; }
            public static global::System.Func<string> RunningAnalysis { get; set; }
            public static global::System.Func<string> RunTimeScaling { get; set; }
            public static global::System.Func<string> RuTones { get; set; }
            public static global::System.Func<string> RuTonesSuffix { get; set; }
            public static global::System.Func<string> S15K { get; set; }
            public static global::System.Func<string> S3K75 { get; set; }
            public static global::System.Func<string> SameAsIGain { get; set; }
            public static global::System.Func<string> Sample { get; set; }
            public static global::System.Func<string> SampleRate { get; set; }
            public static dynamic SampleRatio { get; set; }
            public static dynamic SaveAs { get; set; }
            public static global::System.Func<string> SaveAs_Slider { get; set; }
            public static global::System.Func<string> SaveFromTrace { get; set; }
            public static global::System.Func<dynamic> SaveLayoutAsNewView { get; set; }
            public static global::System.Func<string> ScalarLimits { get; set; }
            public static global::System.Func<string> Scale { get; set; }
            public static global::System.Func<string> ScalePerDiv { get; set; }
            public static global::System.Func<string> ScaleType { get; set; }
            public static global::System.Func<string> ScaleXAxis { get; set; }
            public static global::System.Func<string> Scan { get; set; }
            public static dynamic ScanAddGpibPowerMeter { get; set; }
            public static global::System.Func<string> ScanCaps { get; set; }
            public static global::System.Func<string> ScanPauseResume { get; set; }
            public static global::System.Func<string> ScanPoints { get; set; }
            public static global::System.Func<string> ScanPointsScan { get; set; }
            public static dynamic ScanSequence { get; set; }
            public static global::System.Func<string> ScanTable { get; set; }
            public static global::System.Func<string> ScanTime { get; set; }
            public static global::System.Func<string> ScanTimeScan { get; set; }
            public static global::System.Func<string> ScanType { get; set; }
            public static dynamic ScatterPlotWithFullRangeAnalysis { get; set; }
            public static global::System.Func<string> Sch { get; set; }
            public static dynamic SchedulingCellID { get; set; }
            public static dynamic SchSuppress { get; set; }
            public static global::System.Func<string> ScoreRho { get; set; }
            public static dynamic Scoring { get; set; }
            public static global::System.Func<string> ScoringMetricsAndStandardIncErrorLabel { get; set; }
            public static global::System.Func<dynamic> ScoringMetricsSetup { get; set; }
            public static global::System.Func<string> SCPI { get; set; }
            public static global::System.Func<string> ScrambleCode { get; set; }
            public static global::System.Func<string> ScrambleCodeOffset { get; set; }
            public static global::System.Func<string> ScrambleCodeType { get; set; }
            public static dynamic Screen { get; set; }
            public static global::System.Func<string> ScreenAnnotation { get; set; }
            public static global::System.Func<string> SearchCaps { get; set; }
            public static global::System.Func<string> SearchLength { get; set; }
            public static dynamic SecondComponentCarrier { get; set; }
            public static global::System.Func<dynamic> SecondIF { get; set; }
            public static global::System.Func<string> SecondLOGainDac { get; set; }
            public static global::System.Func<string> Seconds { get; set; }
            public static global::System.Func<string> Segment1 { get; set; }
            public static global::System.Func<string> Segment2 { get; set; }
            public static global::System.Func<string> SegmentNumber { get; set; }
            public static global::System.Func<string> SelectAllDutProfile { get; set; }
            public static dynamic SelectAllPulses { get; set; }
            public static dynamic SelectClosestSignalInBracket { get; set; }
            public static global::System.Func<string> SelectCorrection1 { get; set; }
            public static global::System.Func<string> SelectDisplayLine { get; set; }
            public static global::System.Func<string> SelectedComponentCarrier { get; set; }
            public static global::System.Func<string> SelectedDisturbance { get; set; }
            public static global::System.Func<string> SelectedFreqListTitle { get; set; }
            public static global::System.Func<string> SelectedPulses { get; set; }
            public static global::System.Func<string> SelectedRow { get; set; }
            public static global::System.Func<string> SelectEmitter { get; set; }
            public static global::System.Func<string> SelectFile { get; set; }
            public static global::System.Func<string> SelectFreqLine { get; set; }
            public static dynamic SelectGateSource { get; set; }
            public static dynamic SelectHighlightedPwrMtr2Lines { get; set; }
            public static dynamic SelectInput { get; set; }
            public static global::System.Func<string> SelectLimit { get; set; }
            public static global::System.Func<string> SelectLoss { get; set; }
            public static global::System.Func<string> SelectMarkBit1 { get; set; }
            public static global::System.Func<string> SelectMarkBit2 { get; set; }
            public static dynamic SelectMarkerTitle { get; set; }
            public static global::System.Action SelectMeter { get; set; }
            public static global::System.Func<string> SelectPeriodicTriggerSyncSrc { get; set; }
            public static global::System.Func<string> SelectPoints { get; set; }
            public static global::System.Func<string> SelectPxiTriggerLineTitle { get; set; }
            public static global::System.Func<string> SelectRange { get; set; }
            public static dynamic SelectSignal { get; set; }
            public static global::System.Func<string> SelectSource { get; set; }
            public static global::System.Func<string> SelectTimeLine { get; set; }
            public static dynamic SelectTrace { get; set; }
            public static dynamic SelectTraceTitle { get; set; }
            public static global::System.Func<string> SelectTriggerSource { get; set; }
            public static global::System.Func<string> SEM { get; set; }
            public static global::System.Func<string> SemConfigTable { get; set; }
            public static dynamic SemInnerOffsetBandwidth { get; set; }
            public static dynamic SemInnerOffsetSweep { get; set; }
            public static global::System.Func<string> SemIntegrationBW { get; set; }
            public static dynamic SemOffsetSweep { get; set; }
            public static global::System.Func<string> Sense { get; set; }
            public static global::System.Func<string> Seq { get; set; }
            public static global::System.Func<string> Seq2 { get; set; }
            public static global::System.Func<string> SeqHop { get; set; }
            public static dynamic SequenceOffset { get; set; }
            public static global::System.Func<string> SerialNumber { get; set; }
            public static global::System.Func<string> SerialNumberLabel { get; set; }
            public static global::System.Func<string> ServingCellIndex { get; set; }
            public static global::System.Func<string> SetRef { get; set; }
            public static global::System.Func<string> SetReference { get; set; }
            public static global::System.Func<string> SetSourceReferenceFrequency { get; set; }
            public static global::System.Func<string> SetSourceReferencePower { get; set; }
            public static dynamic Setting { get; set; }
            public static dynamic Settings { get; set; }
            public static dynamic SettingsTitle { get; set; }
            public static global::System.Func<string> SettlingTime { get; set; }
            public static global::System.Func<string> SetupTable { get; set; }
            public static dynamic Seven { get; set; }
            public static dynamic Seventeen { get; set; }
            public static global::System.Func<string> ShortNyquist { get; set; }
            public static global::System.Func<string> ShowAdapter { get; set; }
            public static global::System.Func<string> ShowAllItems { get; set; }
            public static global::System.Func<string> ShowMapping { get; set; }
            public static global::System.Func<string> ShowReference { get; set; }
            public static global::System.Func<string> ShowSource { get; set; }
            public static global::System.Func<string> Sideband { get; set; }
            public static dynamic SidelobeKeepOutMode { get; set; }
            public static dynamic SidelobeKeepOutTime { get; set; }
            public static dynamic SidelobeSearchRangeRatio { get; set; }
            public static dynamic Sig { get; set; }
            public static global::System.Func<string> SigHi { get; set; }
            public static global::System.Func<string> SigLow { get; set; }
            public static dynamic SignalID { get; set; }
            public static dynamic SignalIDMode { get; set; }
            public static global::System.Func<string> SignalingNotchFilter { get; set; }
            public static dynamic SignalList { get; set; }
            public static global::System.Func<string> SignalModulationIsPeriodic { get; set; }
            public static dynamic SignalPath { get; set; }
            public static global::System.Func<string> SignalToNoiseAndDistortionAbbr { get; set; }
            public static dynamic SignalTrack { get; set; }
            public static dynamic SignalTracking { get; set; }
            public static global::System.Func<string> SignalZoom { get; set; }
            public static dynamic SigTracking { get; set; }
            public static global::System.Func<string> SinadAndDistTHD { get; set; }
            public static global::System.Func<string> SinadBandwidth { get; set; }
            public static global::System.Func<string> Single { get; set; }
            public static global::System.Func<string> SingleAttenuation { get; set; }
            public static global::System.Func<string> SingleAttenuationStep { get; set; }
            public static global::System.Func<string> SingleOffset { get; set; }
            public static dynamic SingleOffsetFreq { get; set; }
            public static dynamic SingleOffsetGraph { get; set; }
            public static dynamic SingleOffsetMetrics { get; set; }
            public static dynamic SingleRatTestConfig { get; set; }
            public static global::System.Func<string> SingleSubCarrier { get; set; }
            public static global::System.Func<string> SingleTrigger { get; set; }
            public static dynamic Six { get; set; }
            public static dynamic Sixteen { get; set; }
            public static dynamic SixteenFrames { get; set; }
            public static dynamic SixteenFramesShort { get; set; }
            public static global::System.Func<string> SixTonesCShift { get; set; }
            public static global::System.Func<string> Size { get; set; }
            public static global::System.Func<string> SlotFormat { get; set; }
            public static dynamic SlotOffset { get; set; }
            public static dynamic SlotPhaseMetrics { get; set; }
            public static global::System.Func<string> SlotPosition { get; set; }
            public static dynamic SlotPowerMetrics { get; set; }
            public static global::System.Func<string> SlotSharp { get; set; }
            public static global::System.Func<string> SlotTitle { get; set; }
            public static dynamic SlotView { get; set; }
            public static global::System.Func<dynamic> SlowerFollowsSignals1 { get; set; }
            public static global::System.Func<string> SmallSizedMetrics { get; set; }
            public static global::System.Func<string> Smoothing { get; set; }
            public static global::System.Func<string> SnapshotAlignments { get; set; }
            public static dynamic SnapToMeters { get; set; }
            public static global::System.Func<string> SnrMer { get; set; }
            public static global::System.Func<string> SnsTCold { get; set; }
            public static global::System.Func<string> SortBy { get; set; }
            public static global::System.Func<string> SortOrder { get; set; }
            public static global::System.Func<string> Source { get; set; }
            public static global::System.Func<string> SourceAMModulationRate { get; set; }
            public static global::System.Func<string> SourceAmplitude { get; set; }
            public static global::System.Func<string> SourceAmplitudeOffset { get; set; }
            public static global::System.Func<string> SourceAmplitudeSetup { get; set; }
            public static global::System.Func<string> SourceArbAddWaveform { get; set; }
            public static global::System.Func<string> SourceArbALCRouting { get; set; }
            public static global::System.Func<string> SourceArbBasicControl { get; set; }
            public static global::System.Func<string> SourceArbClearWaveformFromSlot { get; set; }
            public static global::System.Func<string> SourceArbContinuousTrigger { get; set; }
            public static global::System.Func<string> SourceArbDeleteAllFromArbMemory { get; set; }
            public static global::System.Func<string> SourceArbDeleteFromArbMemory { get; set; }
            public static global::System.Func<string> SourceArbInsertWaveform { get; set; }
            public static global::System.Func<string> SourceArbIQAdjustments { get; set; }
            public static global::System.Func<string> SourceArbIQDelay { get; set; }
            public static global::System.Func<string> SourceArbIQGain { get; set; }
            public static global::System.Func<string> SourceArbLockWaveformInSlot { get; set; }
            public static global::System.Func<string> SourceArbMarkerPolarity { get; set; }
            public static global::System.Func<string> SourceArbPulseRFBlank { get; set; }
            public static global::System.Func<string> SourceArbReplaceSelectedWaveform { get; set; }
            public static global::System.Func<string> SourceArbRMS { get; set; }
            public static global::System.Func<string> SourceArbSegAdvTrig { get; set; }
            public static global::System.Func<string> SourceArbSelectWaveform { get; set; }
            public static global::System.Func<string> SourceArbSetup { get; set; }
            public static global::System.Func<string> SourceArbState { get; set; }
            public static global::System.Func<string> SourceBuildNewSequence { get; set; }
            public static global::System.Func<string> SourceCurrentWaveform { get; set; }
            public static global::System.Func<string> SourceDeleteSegment { get; set; }
            public static global::System.Func<string> SourceEditSelectedSequence { get; set; }
            public static global::System.Func<string> SourceFMDeviation { get; set; }
            public static global::System.Func<string> SourceFMModulationRate { get; set; }
            public static global::System.Func<string> SourceFreqOffset { get; set; }
            public static global::System.Func<string> SourceFrequencySetup { get; set; }
            public static dynamic SourceMenuTab { get; set; }
            public static global::System.Func<string> SourceMode { get; set; }
            public static global::System.Func<string> SourceModulationPresetOff { get; set; }
            public static global::System.Func<string> SourceModulationSetup { get; set; }
            public static global::System.Func<string> SourcePMDeviation { get; set; }
            public static global::System.Func<string> SourcePMModulationRate { get; set; }
            public static global::System.Func<string> SourcePowerRef { get; set; }
            public static global::System.Func<string> SourcePreset { get; set; }
            public static global::System.Func<string> SourceRadioSetup { get; set; }
            public static global::System.Func<string> SourceSetupTable { get; set; }
            public static dynamic SourceStartAmplitude { get; set; }
            public static dynamic SourceStartFrequency { get; set; }
            public static dynamic SourceStateRestore { get; set; }
            public static dynamic SourceStopAmplitude { get; set; }
            public static dynamic SourceStopFrequency { get; set; }
            public static dynamic SourceSweepReverse { get; set; }
            public static global::System.Func<string> SourceSyncSeqFile { get; set; }
            public static global::System.Func<string> Span { get; set; }
            public static dynamic SpanAcqBW { get; set; }
            public static global::System.Func<string> SpanPvT { get; set; }
            public static global::System.Func<string> SpanRbwRatio1 { get; set; }
            public static dynamic SpanZoomBraced { get; set; }
            public static global::System.Func<string> SpecifyFile { get; set; }
            public static dynamic Spectrum { get; set; }
            public static dynamic SpectrumDetType { get; set; }
            public static global::System.Func<string> SpectrumPkRef { get; set; }
            public static global::System.Func<string> SpectrumPkReference { get; set; }
            public static global::System.Func<string> SpectrumRBW { get; set; }
            public static dynamic SpectrumWindow { get; set; }
            public static global::System.Func<string> SpotENR { get; set; }
            public static dynamic SpotEnrLabel { get; set; }
            public static global::System.Func<string> SpotMode { get; set; }
            public static dynamic SpotOffset { get; set; }
            public static global::System.Func<string> SpotTHot { get; set; }
            public static global::System.Func<string> SpreadCode { get; set; }
            public static dynamic Spur { get; set; }
            public static global::System.Func<string> SpurReportModeTitle { get; set; }
            public static dynamic Spurs { get; set; }
            public static global::System.Func<string> SrcTrigOutPolarity { get; set; }
            public static global::System.Func<string> SRS { get; set; }
            public static global::System.Func<string> SRSBandwidth { get; set; }
            public static global::System.Func<string> SRSBWConfig { get; set; }
            public static global::System.Func<string> SRSConfigIdx { get; set; }
            public static global::System.Func<string> SRSHoppingBW { get; set; }
            public static global::System.Func<string> SRSMaxUpPTS { get; set; }
            public static global::System.Func<string> SRSNraS1 { get; set; }
            public static global::System.Func<string> SRSNraS6 { get; set; }
            public static global::System.Func<string> SSSInclude { get; set; }
            public static dynamic Stack2 { get; set; }
            public static dynamic Stack3 { get; set; }
            public static dynamic Stack4 { get; set; }
            public static dynamic Stack6 { get; set; }
            public static global::System.Func<string> Standard { get; set; }
            public static dynamic Start { get; set; }
            public static global::System.Func<string> StartAnalysis { get; set; }
            public static global::System.Func<string> StartCodeNumberOneLine { get; set; }
            public static dynamic StartFreq { get; set; }
            public static dynamic StartingPulse { get; set; }
            public static global::System.Func<string> StartMarkerDPSK { get; set; }
            public static global::System.Func<string> StartMarkerGFSK { get; set; }
            public static global::System.Func<string> StartMarkerOutPower { get; set; }
            public static dynamic StartMeasure { get; set; }
            public static dynamic StartOffset { get; set; }
            public static dynamic StartOffsetFromTopStart { get; set; }
            public static global::System.Func<string> StartPulseNumber { get; set; }
            public static global::System.Func<string> StartSequence { get; set; }
            public static global::System.Func<string> State { get; set; }
            public static dynamic StepControl { get; set; }
            public static global::System.Func<string> StepSize { get; set; }
            public static global::System.Func<string> StepSizeScan { get; set; }
            public static global::System.Func<string> StereoAfSpectrumOneLine { get; set; }
            public static global::System.Func<string> StereoMetrics { get; set; }
            public static global::System.Func<string> StereoWaveform { get; set; }
            public static dynamic Stop { get; set; }
            public static global::System.Func<string> StopCodeNumberOneLine { get; set; }
            public static dynamic StopFreq { get; set; }
            public static global::System.Func<string> StopMarkerDPSK { get; set; }
            public static global::System.Func<string> StopMarkerGFSK { get; set; }
            public static global::System.Func<string> StopMarkerOutPower { get; set; }
            public static dynamic StopOffset { get; set; }
            public static global::System.Func<string> StopPulseNumber { get; set; }
            public static global::System.Func<string> StopSequence { get; set; }
            public static dynamic StoreEqChanFreqResp { get; set; }
            public static global::System.Func<string> StoreReference { get; set; }
            public static global::System.Func<string> StoreRefTrace { get; set; }
            public static global::System.Func<string> StripChartMaxDuration { get; set; }
            public static global::System.Func<string> SttdDiff { get; set; }
            public static global::System.Func<string> SubBlock { get; set; }
            public static global::System.Func<string> SubblockAttribute { get; set; }
            public static dynamic SubcarrierIndex { get; set; }
            public static global::System.Func<string> SubCarrierIndField { get; set; }
            public static global::System.Func<string> SubcarrierIQEstimation { get; set; }
            public static global::System.Func<string> SubCarrierOffset { get; set; }
            public static global::System.Func<string> SubcarrierSpacing { get; set; }
            public static global::System.Func<string> SubCarriersSelection { get; set; }
            public static global::System.Func<string> Subframe { get; set; }
            public static global::System.Func<string> SubframeConfig { get; set; }
            public static global::System.Func<string> SubframePosition { get; set; }
            public static dynamic SubPartSelection { get; set; }
            public static dynamic Sweep { get; set; }
            public static dynamic SweepConfig { get; set; }
            public static dynamic SweepControl { get; set; }
            public static global::System.Func<string> SweepMeasure { get; set; }
            public static global::System.Func<string> SweepTime { get; set; }
            public static global::System.Func<string> SweepTimeAnnotation { get; set; }
            public static global::System.Func<string> SweepTimeRulesTitleUxa { get; set; }
            public static global::System.Func<string> SweepType { get; set; }
            public static global::System.Func<string> SweepTypeRulesTitleUxa { get; set; }
            public static global::System.Func<string> SweepTypeTitle { get; set; }
            public static global::System.Func<string> Swept { get; set; }
            public static dynamic SweptGraph { get; set; }
            public static dynamic SweptIfGain { get; set; }
            public static global::System.Func<string> SweptSpan { get; set; }
            public static dynamic SwitchingRefPower { get; set; }
            public static global::System.Func<string> SwitchingRefPowerTypeTitle { get; set; }
            public static global::System.Func<string> SymbolBased { get; set; }
            public static global::System.Func<string> SymbolBoundary { get; set; }
            public static global::System.Func<string> SymbolClockError { get; set; }
            public static global::System.Func<string> SymbolClockError1 { get; set; }
            public static global::System.Func<string> SymbolColorDependsOn { get; set; }
            public static global::System.Func<string> SymbolDots { get; set; }
            public static dynamic SymbolErrorMetrics { get; set; }
            public static dynamic SymbolIndex { get; set; }
            public static global::System.Func<string> SymbolInterval { get; set; }
            public static dynamic SymbolPower { get; set; }
            public static global::System.Func<string> SymbolRate { get; set; }
            public static global::System.Func<string> SymbolShape { get; set; }
            public static global::System.Func<string> SymbolShapeDependentOnModulation { get; set; }
            public static global::System.Func<string> SymbolTableFormat { get; set; }
            public static global::System.Func<string> SymbolTimeAdjustAuto { get; set; }
            public static global::System.Func<string> SymbolTimingAdjustmentTitle { get; set; }
            public static global::System.Func<string> SymTimeAdjMode { get; set; }
            public static global::System.Func<string> SymTimeAdjust { get; set; }
            public static global::System.Func<string> Sync { get; set; }
            public static dynamic SyncFormat { get; set; }
            public static global::System.Func<string> SyncHoldoff { get; set; }
            public static global::System.Func<string> Synchronization { get; set; }
            public static global::System.Func<string> SynchronizationMode { get; set; }
            public static global::System.Func<string> SyncOffset { get; set; }
            public static global::System.Func<string> SyncPattern { get; set; }
            public static global::System.Func<string> SyncRefInterval { get; set; }
            public static global::System.Func<string> SyncRefOffset { get; set; }
            public static global::System.Func<string> SyncRegionSelection { get; set; }
            public static dynamic SyncSearch { get; set; }
            public static global::System.Func<string> SyncSearchInterval { get; set; }
            public static global::System.Func<string> SyncSearchOffset { get; set; }
            public static global::System.Func<string> SyncSetting { get; set; }
            public static global::System.Func<string> SyncSigAntennaPort { get; set; }
            public static global::System.Func<string> SyncSlot { get; set; }
            public static global::System.Func<string> SyncSource { get; set; }
            public static global::System.Func<string> SyncStartSlot { get; set; }
            public static global::System.Func<dynamic> SyncTrainingNotAvailable { get; set; }
            public static global::System.Func<string> SyncTrainingSequence { get; set; }
            public static global::System.Func<string> SyncType { get; set; }
            public static global::System.Func<string> SysDownconvLOSetupTitle { get; set; }
            public static global::System.Func<string> System { get; set; }
            public static global::System.Func<string> SystemBW { get; set; }
            public static global::System.Func<string> SystemSampleFreq { get; set; }
            public static dynamic T0Offset { get; set; }
            public static dynamic Table { get; set; }
            public static dynamic TableEnrLabel { get; set; }
            public static global::System.Func<string> TablePosition { get; set; }
            public static dynamic Tables { get; set; }
            public static dynamic TableType { get; set; }
            public static global::System.Func<string> TailbitsPower { get; set; }
            public static global::System.Func<string> TargetEmitter { get; set; }
            public static global::System.Func<string> TCold { get; set; }
            public static global::System.Func<string> TColdMode { get; set; }
            public static global::System.Func<string> TDDAckNackFBMode { get; set; }
            public static global::System.Func<string> TddConfigRelativeToComponentCarrier { get; set; }
            public static dynamic Tdscdma { get; set; }
            public static global::System.Func<string> TEffective { get; set; }
            public static global::System.Func<string> Temperature { get; set; }
            public static global::System.Func<string> TemperatureGainAndTilt { get; set; }
            public static dynamic Ten { get; set; }
            public static global::System.Func<string> Terminal { get; set; }
            public static dynamic TestCondition { get; set; }
            public static global::System.Func<string> TestLimits { get; set; }
            public static dynamic TestTrace { get; set; }
            public static global::System.Func<string> TGBandLockWithNote { get; set; }
            public static dynamic ThirdComponentCarrier { get; set; }
            public static dynamic Thirteen { get; set; }
            public static dynamic Three { get; set; }
            public static dynamic ThreeFrames { get; set; }
            public static dynamic ThreeSlots { get; set; }
            public static global::System.Func<string> ThreeTonesCShift { get; set; }
            public static dynamic Threshold { get; set; }
            public static dynamic Threshold2 { get; set; }
            public static global::System.Func<string> Thresholds { get; set; }
            public static global::System.Func<string> Time { get; set; }
            public static global::System.Func<string> TimeAvgNum { get; set; }
            public static dynamic TimeDuration1 { get; set; }
            public static dynamic TimeDuration2 { get; set; }
            public static global::System.Func<string> TimeLine { get; set; }
            public static global::System.Func<string> TimeOffset { get; set; }
            public static global::System.Func<string> TimeOffsetChip { get; set; }
            public static global::System.Func<string> TimeOffsetUnit { get; set; }
            public static global::System.Func<string> Timeout { get; set; }
            public static dynamic TimeQualCriteria { get; set; }
            public static global::System.Func<string> TimeSidelobe { get; set; }
            public static global::System.Func<string> TimeSlot { get; set; }
            public static global::System.Func<string> TimeslotLength { get; set; }
            public static dynamic TimeSlotMetrics { get; set; }
            public static dynamic TimeStamp { get; set; }
            public static global::System.Func<string> TimeStampBlank { get; set; }
            public static global::System.Func<string> TimeUnit { get; set; }
            public static dynamic TimeValuesAreRelativeTo { get; set; }
            public static global::System.Func<string> TimingProfile { get; set; }
            public static global::System.Func<string> TimingSkew { get; set; }
            public static global::System.Func<string> TitleLabel { get; set; }
            public static global::System.Func<string> TM1Include { get; set; }
            public static global::System.Func<string> TM2Include { get; set; }
            public static global::System.Func<string> TM3Include { get; set; }
            public static global::System.Func<string> TM4Include { get; set; }
            public static global::System.Func<string> TM5Include { get; set; }
            public static global::System.Func<string> TM6Include { get; set; }
            public static global::System.Func<string> TM7Include { get; set; }
            public static global::System.Func<string> TM8Include { get; set; }
            public static global::System.Func<string> TM9Include { get; set; }
            public static dynamic Top { get; set; }
            public static dynamic TopBaseCalcMethod { get; set; }
            public static dynamic TopLevel { get; set; }
            public static dynamic TopValue { get; set; }
            public static global::System.Func<string> TotalBitNum { get; set; }
            public static global::System.Func<string> TotalFormatPower { get; set; }
            public static global::System.Func<string> TotalFreqLower { get; set; }
            public static global::System.Func<string> TotalFreqUpper { get; set; }
            public static global::System.Func<string> TotalHarmonicDistortionAbbr { get; set; }
            public static global::System.Func<string> TotalMulticarriers { get; set; }
            public static global::System.Func<string> TotalPacketNum { get; set; }
            public static global::System.Func<string> TotalPowerRef { get; set; }
            public static global::System.Func<string> TotalPowerReference { get; set; }
            public static global::System.Func<string> ToTrace { get; set; }
            public static dynamic TouchSetting { get; set; }
            public static dynamic TpcRntiRange { get; set; }
            public static global::System.Func<string> Trace { get; set; }
            public static global::System.Func<dynamic> Trace1Trace3 { get; set; }
            public static dynamic Trace3WithBrackets { get; set; }
            public static global::System.Func<string> TraceAnnotation { get; set; }
            public static dynamic TraceControl { get; set; }
            public static global::System.Func<string> TraceData { get; set; }
            public static dynamic TraceDisplay { get; set; }
            public static global::System.Func<string> TraceFunction { get; set; }
            public static global::System.Func<dynamic> TraceLimits { get; set; }
            public static dynamic TraceMarkerTimeUI { get; set; }
            public static dynamic TracePoints { get; set; }
            public static dynamic TraceSelection { get; set; }
            public static global::System.Func<string> TraceSettingsTable1 { get; set; }
            public static global::System.Func<string> TraceSmoothing { get; set; }
            public static dynamic TracesPerUpdate { get; set; }
            public static global::System.Func<string> TraceToMemory { get; set; }
            public static global::System.Func<string> TraceType { get; set; }
            public static global::System.Func<string> TrackAmplitude { get; set; }
            public static global::System.Func<string> TrackingPeak { get; set; }
            public static global::System.Func<string> TrackingTitle { get; set; }
            public static global::System.Func<string> TrackMode { get; set; }
            public static global::System.Func<string> TrackPhase { get; set; }
            public static global::System.Func<string> TrackRange { get; set; }
            public static global::System.Func<string> TrackRng { get; set; }
            public static global::System.Func<string> TrackTiming { get; set; }
            public static global::System.Func<string> TransducerUnit { get; set; }
            public static global::System.Func<string> TransientPeriod { get; set; }
            public static global::System.Func<string> TransitionBandwidth { get; set; }
            public static global::System.Func<string> TransmitterWindBeta { get; set; }
            public static dynamic TrendlineLength { get; set; }
            public static dynamic TrendLines { get; set; }
            public static dynamic TriangularFM { get; set; }
            public static dynamic TriangularFMAnalysisWidth { get; set; }
            public static dynamic TriangularFMIsSymmetrical { get; set; }
            public static global::System.Func<string> Trig1Out { get; set; }
            public static global::System.Func<string> Trig1OutPolarity { get; set; }
            public static global::System.Func<string> Trig2Out { get; set; }
            public static global::System.Func<string> Trig2OutPolarity { get; set; }
            public static global::System.Func<string> Trig3Out { get; set; }
            public static global::System.Func<string> Trig3OutPolarity { get; set; }
            public static global::System.Func<string> Trig4Out { get; set; }
            public static global::System.Func<string> Trig4OutPolarity { get; set; }
            public static global::System.Func<dynamic> Trigger { get; set; }
            public static global::System.Func<string> TriggerBasedMcs { get; set; }
            public static global::System.Func<string> TriggerBw { get; set; }
            public static global::System.Func<string> TriggerCenterFreq { get; set; }
            public static dynamic TriggerCriteriaTitle { get; set; }
            public static dynamic TriggerDelay { get; set; }
            public static global::System.Func<string> TriggerDelay1 { get; set; }
            public static global::System.Func<dynamic> TriggerGateSources { get; set; }
            public static global::System.Func<string> TriggerLevel { get; set; }
            public static global::System.Func<string> TriggerLineState { get; set; }
            public static dynamic TriggerMask { get; set; }
            public static dynamic TriggerOutput { get; set; }
            public static global::System.Func<string> TriggerSettingsDiagram { get; set; }
            public static global::System.Func<string> TriggerSlope1 { get; set; }
            public static global::System.Func<string> TriggerSource { get; set; }
            public static global::System.Func<string> TriggerType { get; set; }
            public static global::System.Func<string> TrigHoldoff { get; set; }
            public static global::System.Func<string> True { get; set; }
            public static dynamic Tsc { get; set; }
            public static global::System.Func<string> TscWithStandard { get; set; }
            public static global::System.Func<string> TuneListen { get; set; }
            public static global::System.Func<string> TuningFrequency { get; set; }
            public static global::System.Func<string> TVLine { get; set; }
            public static dynamic Twelve { get; set; }
            public static dynamic Two { get; set; }
            public static dynamic TwoFrames { get; set; }
            public static global::System.Func<string> TxAntenna { get; set; }
            public static global::System.Func<string> TxBandCustomize { get; set; }
            public static dynamic TxBandLowerEdge { get; set; }
            public static dynamic TxBandUpperEdge { get; set; }
            public static global::System.Func<string> TxComb { get; set; }
            public static global::System.Func<string> TxFreqOffset { get; set; }
            public static global::System.Func<string> TxPower { get; set; }
            public static global::System.Func<string> Type { get; set; }
            public static global::System.Func<string> TypeOfDisturbance { get; set; }
            public static global::System.Func<string> UEOffPower { get; set; }
            public static global::System.Func<string> UESpecificRS { get; set; }
            public static global::System.Func<string> UlAutoPucchAutoDetect { get; set; }
            public static global::System.Func<string> ULBWForDciDecoding { get; set; }
            public static global::System.Func<dynamic> ULDLConfig { get; set; }
            public static global::System.Func<string> ULEqTrainingMode { get; set; }
            public static global::System.Func<string> ULHalfSubcarShift { get; set; }
            public static global::System.Func<string> UlUserPucchDeltaShiftArray { get; set; }
            public static global::System.Func<string> UlUserPucchN2Array { get; set; }
            public static global::System.Func<string> UlUserPucchNCS1Array { get; set; }
            public static global::System.Func<string> UlUserPucchNRB2Array { get; set; }
            public static global::System.Func<string> UlUserPuschAutoSyncArray { get; set; }
            public static global::System.Func<string> UlUserPuschFreqHopNsbArray { get; set; }
            public static global::System.Func<string> UlUserPuschFreqHopOffsetArray { get; set; }
            public static global::System.Func<string> UlUserPuschFreqHoppingArray { get; set; }
            public static dynamic UlUserPuschFreqHoppingMode { get; set; }
            public static global::System.Func<string> UlUserPuschSyncSlotArray { get; set; }
            public static global::System.Func<string> Uncal_shortform { get; set; }
            public static global::System.Func<string> UncalShort { get; set; }
            public static global::System.Func<string> UncertaintyCalc { get; set; }
            public static global::System.Func<string> UncertCalcDUT { get; set; }
            public static global::System.Func<string> UncertCalcExtPreamNF { get; set; }
            public static global::System.Func<string> UncertCalcExtPreamp { get; set; }
            public static global::System.Func<string> UncertCalcExtPreampGain { get; set; }
            public static global::System.Func<string> UncertCalcExtPreampMatch { get; set; }
            public static global::System.Func<string> UncertCalcExtPreampNfe { get; set; }
            public static global::System.Func<string> UncertCalcInst { get; set; }
            public static global::System.Func<string> UncertCalcInstNfe { get; set; }
            public static global::System.Func<string> UncertCalcInstNFOneLine { get; set; }
            public static global::System.Func<string> UncertCalcNS { get; set; }
            public static global::System.Func<string> UncertResults { get; set; }
            public static global::System.Func<string> Uniform { get; set; }
            public static global::System.Func<string> UnusedToneError { get; set; }
            public static global::System.Func<string> UnwrapPhaseRef { get; set; }
            public static global::System.Func<string> UpEndLevel { get; set; }
            public static dynamic Upper { get; set; }
            public static global::System.Func<string> UpperAdjacent { get; set; }
            public static dynamic UpperLimitSection1 { get; set; }
            public static dynamic UpperLimitSection2 { get; set; }
            public static global::System.Func<string> Uppermost { get; set; }
            public static dynamic UpperTone { get; set; }
            public static global::System.Func<string> UpStartLevel { get; set; }
            public static global::System.Func<string> USBMixerDetected { get; set; }
            public static global::System.Func<string> USBMixerNotDetected { get; set; }
            public static global::System.Func<string> UsbPA { get; set; }
            public static global::System.Func<string> UsbPASN { get; set; }
            public static dynamic UseClientCodeWords { get; set; }
            public static global::System.Func<string> UseCSFromDCI { get; set; }
            public static global::System.Func<string> UseLimitLine { get; set; }
            public static global::System.Func<string> UseMeasTableDataforCal { get; set; }
            public static global::System.Func<string> UsePerAntennaEpre { get; set; }
            public static global::System.Func<string> UsePowerMeter { get; set; }
            public static dynamic User { get; set; }
            public static global::System.Func<string> UserCal { get; set; }
            public static global::System.Func<string> UserChannel { get; set; }
            public static dynamic UserChannelSummary { get; set; }
            public static dynamic UserIFFreq { get; set; }
            public static global::System.Func<string> UserIndex { get; set; }
            public static dynamic UserSummary { get; set; }
            public static global::System.Func<string> UserTCold { get; set; }
            public static global::System.Func<string> UserTColdfromSns { get; set; }
            public static dynamic UserView { get; set; }
            public static dynamic UseSameDataAsFreqPhaseAnalysis { get; set; }
            public static global::System.Func<string> Value { get; set; }
            public static global::System.Func<string> Variable { get; set; }
            public static global::System.Func<string> VBW { get; set; }
            public static dynamic VbwRbwRatio { get; set; }
            public static global::System.Func<string> VbwRbwRatio2 { get; set; }
            public static global::System.Func<string> VectorHorizCenter { get; set; }
            public static global::System.Func<string> VerifyConnection { get; set; }
            public static global::System.Func<string> Video1 { get; set; }
            public static global::System.Func<string> VideoBw { get; set; }
            public static global::System.Func<string> View { get; set; }
            public static global::System.Func<string> ViewBlankTitle { get; set; }
            public static dynamic Voltage { get; set; }
            public static global::System.Func<string> Watt { get; set; }
            public static dynamic WcdmaWithDash { get; set; }
            public static global::System.Func<string> Wide { get; set; }
            public static global::System.Func<string> WidebandDigitalBus { get; set; }
            public static dynamic WidebandNoise { get; set; }
            public static global::System.Func<string> WideBandwidth { get; set; }
            public static global::System.Func<string> Width { get; set; }
            public static global::System.Func<string> Window { get; set; }
            public static dynamic WindowLengthSingleLine { get; set; }
            public static global::System.Func<string> Wireless { get; set; }
            public static global::System.Func<string> WirelessNetworking { get; set; }
            public static dynamic Wlan_802_11a { get; set; }
            public static dynamic Wlan_802_11ac { get; set; }
            public static dynamic Wlan_802_11ad { get; set; }
            public static dynamic Wlan_802_11b { get; set; }
            public static dynamic Wlan_802_11g { get; set; }
            public static dynamic Wlan_802_11n { get; set; }
            public static dynamic Wlan_HiperLan { get; set; }
            public static dynamic Wlan80211abgjp { get; set; }
            public static dynamic Wlan80211ac { get; set; }
            public static dynamic Wlan80211af { get; set; }
            public static dynamic Wlan80211agjp { get; set; }
            public static dynamic Wlan80211ah { get; set; }
            public static dynamic Wlan80211ax { get; set; }
            public static dynamic Wlan80211axOfdmaSetup { get; set; }
            public static dynamic Wlan80211bg { get; set; }
            public static dynamic Wlan80211g { get; set; }
            public static dynamic Wlan80211jp { get; set; }
            public static dynamic Wlan80211n { get; set; }
            public static dynamic Wlan80211p { get; set; }
            public static global::System.Func<string> Worst { get; set; }
            public static global::System.Func<string> XAxisCoupled { get; set; }
            public static global::System.Func<string> XAxisRelativeToTrigger { get; set; }
            public static global::System.Func<string> XAxisScale { get; set; }
            public static dynamic xdB { get; set; }
            public static global::System.Func<string> xdBBWBoundariesSingleRow { get; set; }
            public static global::System.Func<string> XOffset { get; set; }
            public static dynamic XScale { get; set; }
            public static dynamic YAxisUnit { get; set; }
            public static global::System.Func<string> YAxisUnitTitle { get; set; }
            public static global::System.Func<string> Yes { get; set; }
            public static global::System.Func<string> YFactor { get; set; }
            public static global::System.Func<string> YOffset { get; set; }
            public static global::System.Func<string> YScale { get; set; }
            public static global::System.Func<string> YUnitReference { get; set; }
            public static dynamic Zero { get; set; }
            public static global::System.Func<string> ZeroAndCalibrate { get; set; }
            public static dynamic ZeroDegreeRotation { get; set; }
            public static global::System.Func<string> ZeroDelta { get; set; }
            public static global::System.Func<string> ZeroPowerMeter { get; set; }
            public static global::System.Func<string> ZeroSpan { get; set; }
            public static global::System.Func<string> ZeroSpanDelayComp1 { get; set; }
            public static global::System.Func<string> ZigBeeProfile1 { get; set; }
            public static global::System.Func<string> ZigBeeProfile2 { get; set; }
            public static global::System.Func<string> ZigBeeProfile3 { get; set; }
            public static global::System.Func<string> ZoneCenter { get; set; }
            public static global::System.Func<string> ZoneSpan { get; set; }
            public static global::System.Func<string> ZoomCenter { get; set; }
            public static global::System.Func<string> ZoomOut { get; set; }
            public static global::System.Func<string> ZoomPoints { get; set; }
            public static global::System.Func<string> ZoomSpan { get; set; }
            public static global::System.Func<string> ZoomSweepTime { get; set; }
            public static global::System.Func<string> ZWaveProfile1 { get; set; }
            public static global::System.Func<string> ZWaveProfile2 { get; set; }
            public static global::System.Func<string> ZWaveProfile3 { get; set; }
            public Methods() { }
        }
    }
    public partial class TransientType
    {
        public static dynamic Extreme { get; set; }
        public static dynamic Nominal { get; set; }
        public static global::Agilent.SA.Application.ResourceCatalog.TransientType TransientOFF { get; set; }
        public static dynamic TransientON { get; set; }
        public TransientType() { }
    }
}
