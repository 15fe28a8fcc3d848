// Hand-written plain stand-ins (part ModAnalysis): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Measurements.WlanEvm
{
    /// <summary>Names of the WLAN EVM measurement's parameters and results (plain stand-in: each name is only carried).</summary>
    public partial class NameStrings
    {
        public static string ActuralCarriewNum { get; set; }
        public static string ActuralDataRate { get; set; }
        public static string ActuralResultLen { get; set; }
        public static string Aggregation { get; set; }
        public static string AvgBurstPowerAvg { get; set; }
        public static string AvgBurstPowerMax { get; set; }
        public static string AxTriggerBasedDcm { get; set; }
        public static string AxTriggerBasedMcs { get; set; }
        public static string BurstInfoEvm { get; set; }
        public static string BurstInfoPower { get; set; }
        public static string BurstInfoType { get; set; }
        public static string BurstInfoType11ah { get; set; }
        public static string CRCResult { get; set; }
        public static string CarrIQEstimation { get; set; }
        public static string CarrSupprAvg { get; set; }
        public static string CarrSupprMin { get; set; }
        public static string Cbw { get; set; }
        public static string ChipPeakEvmAvg { get; set; }
        public static string ChipPeakEvmMax { get; set; }
        public static string ChipRate { get; set; }
        public static string ChipsEvmFailStatus { get; set; }
        public static string ClockAdjust { get; set; }
        public static string ClockErrorAvg { get; set; }
        public static string ClockErrorFailStatus { get; set; }
        public static string ClockErrorMax { get; set; }
        public static string DSSSActuralModeFormat { get; set; }
        public static string DataEvmAvg { get; set; }
        public static string DataEvmAvgByPercent { get; set; }
        public static string DataEvmMax { get; set; }
        public static string DataEvmMaxByPercent { get; set; }
        public static string DemodBitsV { get; set; }
        public static string Descramble { get; set; }
        public static string DsssDataV { get; set; }
        public static string DsssHeaderV { get; set; }
        public static string DsssPreambleV { get; set; }
        public static string EqFiltLen { get; set; }
        public static string EqFilterAlpha { get; set; }
        public static string EqFilterState { get; set; }
        public static string EqTraining { get; set; }
        public static string EvmCarrView1 { get; set; }
        public static string EvmCarrierV { get; set; }
        public static string EvmChipV { get; set; }
        public static string EvmInSymbol { get; set; }
        public static string ExtStreamsNumber { get; set; }
        public static string FECCoding { get; set; }
        public static string FreqErrorAvgHz { get; set; }
        public static string FreqErrorAvgPpm { get; set; }
        public static string FreqErrorFailStatus { get; set; }
        public static string FreqErrorMaxHz { get; set; }
        public static string FreqErrorMaxPpm { get; set; }
        public static string FromHtSig { get; set; }
        public static string GainImbalanceAvg { get; set; }
        public static string GainImbalanceMax { get; set; }
        public static string HTDataLen { get; set; }
        public static string HTSigReserved { get; set; }
        public static string HTSigTail { get; set; }
        public static string IFullPolarV { get; set; }
        public static string IPolarV { get; set; }
        public static string IQCompensation { get; set; }
        public static string IQNormalize { get; set; }
        public static string IQOffsetAvg { get; set; }
        public static string IQOffsetFailStatus { get; set; }
        public static string IQOffsetMax { get; set; }
        public static string IfGainLevel { get; set; }
        public static string IfGainValue { get; set; }
        public static string IqGainImbalanceCompensation { get; set; }
        public static string IqQuadratureCompensation { get; set; }
        public static string IqTimeSkewCompensation { get; set; }
        public static string IqTimingSkewAvg { get; set; }
        public static string IqTimingSkewMax { get; set; }
        public static string LDataLen { get; set; }
        public static string LDataRate { get; set; }
        public static string LParity { get; set; }
        public static string LReserved { get; set; }
        public static string LSigTail { get; set; }
        public static string Limit12MRmsEvm { get; set; }
        public static string Limit16QamR1B2RmsEvm { get; set; }
        public static string Limit16QamR3B4RmsEvm { get; set; }
        public static string Limit18MRmsEvm { get; set; }
        public static string Limit24MRmsEvm { get; set; }
        public static string Limit256QamR3B4RmsEvm { get; set; }
        public static string Limit256QamR5B6RmsEvm { get; set; }
        public static string Limit36MRmsEvm { get; set; }
        public static string Limit48MRmsEvm { get; set; }
        public static string Limit54MRmsEvm { get; set; }
        public static string Limit64QamR2B3RmsEvm { get; set; }
        public static string Limit64QamR3B4RmsEvm { get; set; }
        public static string Limit64QamR5B6RmsEvm { get; set; }
        public static string Limit6MRmsEvm { get; set; }
        public static string Limit9MRmsEvm { get; set; }
        public static string LimitAxCommonDcmRmsEvmArray { get; set; }
        public static string LimitAxCommonRmsEvmArray { get; set; }
        public static string LimitAxTriggerBasedDcmRmsEvmArray { get; set; }
        public static string LimitAxTriggerBasedMcs7DcmRmsEvmArray { get; set; }
        public static string LimitAxTriggerBasedMcs7RmsEvmArray { get; set; }
        public static string LimitAxTriggerBasedRmsEvmArray { get; set; }
        public static string LimitBpskR1B2RepRmsEvm { get; set; }
        public static string LimitBpskR1B2RmsEvm { get; set; }
        public static string LimitBpskR3B4RmsEvm { get; set; }
        public static string LimitChipsEvm { get; set; }
        public static string LimitClockError { get; set; }
        public static string LimitFreqError { get; set; }
        public static string LimitIQOffset { get; set; }
        public static string LimitOFDMRmsEvm { get; set; }
        public static string LimitQpskR1B2RmsEvm { get; set; }
        public static string LimitQpskR3B4RmsEvm { get; set; }
        public static string LimitRfCarrSuppress { get; set; }
        public static string LimitRmsEvm { get; set; }
        public static string MagErrorInSymbol { get; set; }
        public static string MagErrorV { get; set; }
        public static string MarkerXPFETime { get; set; }
        public static string MarkerXSubCarrier { get; set; }
        public static string MarkerXSymbol { get; set; }
        public static string MaxPeakEvmIndex { get; set; }
        public static string MaxPowerofMcs7 { get; set; }
        public static string MaxResultLength { get; set; }
        public static string McsIndex { get; set; }
        public static string MeasFilterType { get; set; }
        public static string MeasInterval { get; set; }
        public static string MeasOffset { get; set; }
        public static string MirrorFreq { get; set; }
        public static string ModFormat { get; set; }
        public static string NotSounding { get; set; }
        public static string OFDM11acUserInfoV { get; set; }
        public static string OFDM11acVHTSIGAStat { get; set; }
        public static string OFDM11acVHTSigBitV { get; set; }
        public static string OFDM11ahSIGAStat { get; set; }
        public static string OFDM11ahSIGBStat { get; set; }
        public static string OFDM11ahSIGStat { get; set; }
        public static string OFDM11ahSU { get; set; }
        public static string OFDM11ahSigAplusBBitV { get; set; }
        public static string OFDM11ahSigBitV { get; set; }
        public static string OFDM11ahStd { get; set; }
        public static string OFDM11axHESIGAStat { get; set; }
        public static string OFDM11axHESIGBStat { get; set; }
        public static string OFDM11axSigABitV { get; set; }
        public static string OFDM11axSigBCommonBitV1 { get; set; }
        public static string OFDM11axSigBCommonBitV2 { get; set; }
        public static string OFDM11nBurstInfoV { get; set; }
        public static string OFDM11nHTSIGStat { get; set; }
        public static string OFDM11nLSIGStat { get; set; }
        public static string OFDM11nStd { get; set; }
        public static string OFDM11nStreamsOut { get; set; }
        public static string OFDMActuralModeFormat { get; set; }
        public static string OFDMIqGainImbV { get; set; }
        public static string OFDMIqQuarErrorV { get; set; }
        public static string OFDMPreFreqErrV { get; set; }
        public static string OFDMStatePositionV { get; set; }
        public static string PeakBurstPowerAvg { get; set; }
        public static string PeakBurstPowerMax { get; set; }
        public static string PeakEvmAvg { get; set; }
        public static string PeakEvmAvgByPercent { get; set; }
        public static string PeakEvmMax { get; set; }
        public static string PeakEvmMaxByPercent { get; set; }
        public static string PeakMagErrorAvg { get; set; }
        public static string PeakMagErrorMax { get; set; }
        public static string PeakPhaseErrorAvg { get; set; }
        public static string PeakPhaseErrorMax { get; set; }
        public static string PeakToAvgRatioAvg { get; set; }
        public static string PeakToAvgRatioMax { get; set; }
        public static string PhaseErrorInSymbol { get; set; }
        public static string PhaseErrorV { get; set; }
        public static string PilotEvmAvg { get; set; }
        public static string PilotEvmAvgByPercent { get; set; }
        public static string PilotEvmMax { get; set; }
        public static string PilotEvmMaxByPercent { get; set; }
        public static string QFullPolarV { get; set; }
        public static string QPolarV { get; set; }
        public static string QuadrErrorAvg { get; set; }
        public static string QuadrErrorMax { get; set; }
        public static string RefFilterType { get; set; }
        public static string ResolutionBandwidth { get; set; }
        public static string ResultLengthIn { get; set; }
        public static string ResultLengthInAuto { get; set; }
        public static string RfCarrSuppFailStatus { get; set; }
        public static string RmsEvmAvg { get; set; }
        public static string RmsEvmAvgByPercent { get; set; }
        public static string RmsEvmFailStatus { get; set; }
        public static string RmsEvmMax { get; set; }
        public static string RmsEvmMaxByPercent { get; set; }
        public static string RmsMagErrorAvg { get; set; }
        public static string RmsMagErrorMax { get; set; }
        public static string RmsPhaseErrorAvg { get; set; }
        public static string RmsPhaseErrorMax { get; set; }
        public static string RuAllocationAuto { get; set; }
        public static string STBC { get; set; }
        public static string SearchLength { get; set; }
        public static string SegmentNumber { get; set; }
        public static string ShortGI { get; set; }
        public static string Smooth { get; set; }
        public static string SmoothEqFiltLen { get; set; }
        public static string SmoothEqFilterState { get; set; }
        public static string SmoothedEvmSymbolV { get; set; }
        public static string SubCarrierNum { get; set; }
        public static string SubCarrierSel { get; set; }
        public static string SymClkErrCompState { get; set; }
        public static string SymbolTimeAdjust { get; set; }
        public static string SymbolTimeAdjustAuto { get; set; }
        public static string SyncTrainingSeq { get; set; }
        public static string TimeOffset { get; set; }
        public static string TotalSubCarrierNum { get; set; }
        public static string TrkAmplitude { get; set; }
        public static string TrkMode { get; set; }
        public static string TrkPhase { get; set; }
        public static string TrkTiming { get; set; }
        public static string VecConstln { get; set; }
        public static string ViewFullVector { get; set; }
        public static string ViewIQPoints { get; set; }
        public static string ViewIQPointsOffset { get; set; }
        public static string ViewIQRotation { get; set; }
        public static string ViewIQRotationState { get; set; }
        public static string ViewSmoothTrace { get; set; }
        public static string ViewSmoothWindowLength { get; set; }
        public static string XScaleAutoEvm { get; set; }
        public static string XScaleAutoEvmCarrier { get; set; }
        public static string XScaleAutoEvmSymbol { get; set; }
        public static string XScaleAutoGainImbalance { get; set; }
        public static string XScaleAutoMag { get; set; }
        public static string XScaleAutoPFE { get; set; }
        public static string XScaleAutoPhase { get; set; }
        public static string XScaleAutoQuadSkew { get; set; }
        public static string XScaleAutoUnusedToneError { get; set; }
        public static string XScaleDiv { get; set; }
        public static string XScaleDivEvm { get; set; }
        public static string XScaleDivEvmCarrier { get; set; }
        public static string XScaleDivEvmSymbol { get; set; }
        public static string XScaleDivGainImbalance { get; set; }
        public static string XScaleDivMag { get; set; }
        public static string XScaleDivPFE { get; set; }
        public static string XScaleDivPhase { get; set; }
        public static string XScaleDivQuadSkew { get; set; }
        public static string XScaleDivUnusedToneError { get; set; }
        public static string XScaleRef { get; set; }
        public static string XScaleRefEvm { get; set; }
        public static string XScaleRefEvmCarrier { get; set; }
        public static string XScaleRefEvmSymbol { get; set; }
        public static string XScaleRefGainImbalance { get; set; }
        public static string XScaleRefMag { get; set; }
        public static string XScaleRefPFE { get; set; }
        public static string XScaleRefPhase { get; set; }
        public static string XScaleRefPos { get; set; }
        public static string XScaleRefPosEvm { get; set; }
        public static string XScaleRefPosEvmCarrier { get; set; }
        public static string XScaleRefPosEvmSymbol { get; set; }
        public static string XScaleRefPosGainImbalance { get; set; }
        public static string XScaleRefPosMag { get; set; }
        public static string XScaleRefPosPFE { get; set; }
        public static string XScaleRefPosPhase { get; set; }
        public static string XScaleRefPosQuadSkew { get; set; }
        public static string XScaleRefPosUnusedToneError { get; set; }
        public static string XScaleRefQuadSkew { get; set; }
        public static string XScaleRefUnusedToneError { get; set; }
        public static string YScaleAutoEvmCarr { get; set; }
        public static string YScaleAutoEvmErr { get; set; }
        public static string YScaleAutoEvmSymb { get; set; }
        public static string YScaleAutoGainImbalance { get; set; }
        public static string YScaleAutoMagErr { get; set; }
        public static string YScaleAutoPFE { get; set; }
        public static string YScaleAutoPhaseErr { get; set; }
        public static string YScaleAutoQuadSkew { get; set; }
        public static string YScaleAutoUnusedToneError { get; set; }
        public static string YScaleDiv { get; set; }
        public static string YScaleDivEvmCarr { get; set; }
        public static string YScaleDivEvmErr { get; set; }
        public static string YScaleDivEvmSymb { get; set; }
        public static string YScaleDivGainImbalance { get; set; }
        public static string YScaleDivMagErr { get; set; }
        public static string YScaleDivPFE { get; set; }
        public static string YScaleDivPhaseErr { get; set; }
        public static string YScaleDivQuadSkew { get; set; }
        public static string YScaleDivUnusedToneError { get; set; }
        public static string YScaleRef { get; set; }
        public static string YScaleRefEvmCarr { get; set; }
        public static string YScaleRefEvmErr { get; set; }
        public static string YScaleRefEvmSymb { get; set; }
        public static string YScaleRefGainImbalance { get; set; }
        public static string YScaleRefMagErr { get; set; }
        public static string YScaleRefPFE { get; set; }
        public static string YScaleRefPhaseErr { get; set; }
        public static string YScaleRefPos { get; set; }
        public static string YScaleRefPosEvmCarr { get; set; }
        public static string YScaleRefPosEvmErr { get; set; }
        public static string YScaleRefPosEvmSymb { get; set; }
        public static string YScaleRefPosGainImbalance { get; set; }
        public static string YScaleRefPosMagErr { get; set; }
        public static string YScaleRefPosPFE { get; set; }
        public static string YScaleRefPosPhaseErr { get; set; }
        public static string YScaleRefPosQuadSkew { get; set; }
        public static string YScaleRefPosUnusedToneError { get; set; }
        public static string YScaleRefQuadSkew { get; set; }
        public static string YScaleRefUnusedToneError { get; set; }
    }
}
namespace Keysight.SA.XFUiFramework.DockManager
{
    /// <summary>A pane of the host's dock layout that holds one result (plain stand-in: the title is only stored).</summary>
    public partial class UndockablePaneViewModel
    {
        public virtual global::Keysight.XFramework.Presentation.ILabel Title { get; set; }
    }
}
namespace Xsa.Measurement.CodeDomainWcdma
{
    /// <summary>The W-CDMA code domain demod traces (plain stand-in: only the members the project names).</summary>
    public enum DemodTraceType
    {
        EVMinSymbol = 0,
        MagErrorinSymbol = 1,
        PhaseErrorinSymbol = 2,
    }
}
namespace Agilent.SA.Measurements.LteAdvEvm
{
    /// <summary>The LTE engine's helper that fills the RB allocation grid's data (plain stand-in: nothing is filled).</summary>
    public partial class UIHelper
    {
        public virtual void PopulateRbAllocData(object allocData, int ccIndex, global::Agilent.SA.InstInterfaces.IDataDictionary data, object mapping) { }
    }
}
namespace Agilent.SA.Application.ResourceCatalog
{
    public partial class SoftpanelResources
    {
        public static global::Keysight.XFramework.Common.ResourceString BandWidth { get; set; } = "BandWidth";
    }
}
