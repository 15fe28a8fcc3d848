// Hand-written plain stand-ins (part ModAnalysis): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Measurements.WlanEvm
{
    /// <summary>Names of the WLAN EVM measurement's parameters and results (plain stand-in: each name holds its own key).</summary>
    public partial class NameStrings
    {
        public static string ActuralCarriewNum { get; } = "ActuralCarriewNum";
        public static string ActuralDataRate { get; } = "ActuralDataRate";
        public static string ActuralResultLen { get; } = "ActuralResultLen";
        public static string Aggregation { get; } = "Aggregation";
        public static string AvgBurstPowerAvg { get; } = "AvgBurstPowerAvg";
        public static string AvgBurstPowerMax { get; } = "AvgBurstPowerMax";
        public static string AxTriggerBasedDcm { get; } = "AxTriggerBasedDcm";
        public static string AxTriggerBasedMcs { get; } = "AxTriggerBasedMcs";
        public static string BurstInfoEvm { get; } = "BurstInfoEvm";
        public static string BurstInfoPower { get; } = "BurstInfoPower";
        public static string BurstInfoType { get; } = "BurstInfoType";
        public static string BurstInfoType11ah { get; } = "BurstInfoType11ah";
        public static string CRCResult { get; } = "CRCResult";
        public static string CarrIQEstimation { get; } = "CarrIQEstimation";
        public static string CarrSupprAvg { get; } = "CarrSupprAvg";
        public static string CarrSupprMin { get; } = "CarrSupprMin";
        public static string Cbw { get; } = "Cbw";
        public static string ChipPeakEvmAvg { get; } = "ChipPeakEvmAvg";
        public static string ChipPeakEvmMax { get; } = "ChipPeakEvmMax";
        public static string ChipRate { get; } = "ChipRate";
        public static string ChipsEvmFailStatus { get; } = "ChipsEvmFailStatus";
        public static string ClockAdjust { get; } = "ClockAdjust";
        public static string ClockErrorAvg { get; } = "ClockErrorAvg";
        public static string ClockErrorFailStatus { get; } = "ClockErrorFailStatus";
        public static string ClockErrorMax { get; } = "ClockErrorMax";
        public static string DSSSActuralModeFormat { get; } = "DSSSActuralModeFormat";
        public static string DataEvmAvg { get; } = "DataEvmAvg";
        public static string DataEvmAvgByPercent { get; } = "DataEvmAvgByPercent";
        public static string DataEvmMax { get; } = "DataEvmMax";
        public static string DataEvmMaxByPercent { get; } = "DataEvmMaxByPercent";
        public static string DemodBitsV { get; } = "DemodBitsV";
        public static string Descramble { get; } = "Descramble";
        public static string DsssDataV { get; } = "DsssDataV";
        public static string DsssHeaderV { get; } = "DsssHeaderV";
        public static string DsssPreambleV { get; } = "DsssPreambleV";
        public static string EqFiltLen { get; } = "EqFiltLen";
        public static string EqFilterAlpha { get; } = "EqFilterAlpha";
        public static string EqFilterState { get; } = "EqFilterState";
        public static string EqTraining { get; } = "EqTraining";
        public static string EvmCarrView1 { get; } = "EvmCarrView1";
        public static string EvmCarrierV { get; } = "EvmCarrierV";
        public static string EvmChipV { get; } = "EvmChipV";
        public static string EvmInSymbol { get; } = "EvmInSymbol";
        public static string ExtStreamsNumber { get; } = "ExtStreamsNumber";
        public static string FECCoding { get; } = "FECCoding";
        public static string FreqErrorAvgHz { get; } = "FreqErrorAvgHz";
        public static string FreqErrorAvgPpm { get; } = "FreqErrorAvgPpm";
        public static string FreqErrorFailStatus { get; } = "FreqErrorFailStatus";
        public static string FreqErrorMaxHz { get; } = "FreqErrorMaxHz";
        public static string FreqErrorMaxPpm { get; } = "FreqErrorMaxPpm";
        public static string FromHtSig { get; } = "FromHtSig";
        public static string GainImbalanceAvg { get; } = "GainImbalanceAvg";
        public static string GainImbalanceMax { get; } = "GainImbalanceMax";
        public static string HTDataLen { get; } = "HTDataLen";
        public static string HTSigReserved { get; } = "HTSigReserved";
        public static string HTSigTail { get; } = "HTSigTail";
        public static string IFullPolarV { get; } = "IFullPolarV";
        public static string IPolarV { get; } = "IPolarV";
        public static string IQCompensation { get; } = "IQCompensation";
        public static string IQNormalize { get; } = "IQNormalize";
        public static string IQOffsetAvg { get; } = "IQOffsetAvg";
        public static string IQOffsetFailStatus { get; } = "IQOffsetFailStatus";
        public static string IQOffsetMax { get; } = "IQOffsetMax";
        public static string IfGainLevel { get; } = "IfGainLevel";
        public static string IfGainValue { get; } = "IfGainValue";
        public static string IqGainImbalanceCompensation { get; } = "IqGainImbalanceCompensation";
        public static string IqQuadratureCompensation { get; } = "IqQuadratureCompensation";
        public static string IqTimeSkewCompensation { get; } = "IqTimeSkewCompensation";
        public static string IqTimingSkewAvg { get; } = "IqTimingSkewAvg";
        public static string IqTimingSkewMax { get; } = "IqTimingSkewMax";
        public static string LDataLen { get; } = "LDataLen";
        public static string LDataRate { get; } = "LDataRate";
        public static string LParity { get; } = "LParity";
        public static string LReserved { get; } = "LReserved";
        public static string LSigTail { get; } = "LSigTail";
        public static string Limit12MRmsEvm { get; } = "Limit12MRmsEvm";
        public static string Limit16QamR1B2RmsEvm { get; } = "Limit16QamR1B2RmsEvm";
        public static string Limit16QamR3B4RmsEvm { get; } = "Limit16QamR3B4RmsEvm";
        public static string Limit18MRmsEvm { get; } = "Limit18MRmsEvm";
        public static string Limit24MRmsEvm { get; } = "Limit24MRmsEvm";
        public static string Limit256QamR3B4RmsEvm { get; } = "Limit256QamR3B4RmsEvm";
        public static string Limit256QamR5B6RmsEvm { get; } = "Limit256QamR5B6RmsEvm";
        public static string Limit36MRmsEvm { get; } = "Limit36MRmsEvm";
        public static string Limit48MRmsEvm { get; } = "Limit48MRmsEvm";
        public static string Limit54MRmsEvm { get; } = "Limit54MRmsEvm";
        public static string Limit64QamR2B3RmsEvm { get; } = "Limit64QamR2B3RmsEvm";
        public static string Limit64QamR3B4RmsEvm { get; } = "Limit64QamR3B4RmsEvm";
        public static string Limit64QamR5B6RmsEvm { get; } = "Limit64QamR5B6RmsEvm";
        public static string Limit6MRmsEvm { get; } = "Limit6MRmsEvm";
        public static string Limit9MRmsEvm { get; } = "Limit9MRmsEvm";
        public static string LimitAxCommonDcmRmsEvmArray { get; } = "LimitAxCommonDcmRmsEvmArray";
        public static string LimitAxCommonRmsEvmArray { get; } = "LimitAxCommonRmsEvmArray";
        public static string LimitAxTriggerBasedDcmRmsEvmArray { get; } = "LimitAxTriggerBasedDcmRmsEvmArray";
        public static string LimitAxTriggerBasedMcs7DcmRmsEvmArray { get; } = "LimitAxTriggerBasedMcs7DcmRmsEvmArray";
        public static string LimitAxTriggerBasedMcs7RmsEvmArray { get; } = "LimitAxTriggerBasedMcs7RmsEvmArray";
        public static string LimitAxTriggerBasedRmsEvmArray { get; } = "LimitAxTriggerBasedRmsEvmArray";
        public static string LimitBpskR1B2RepRmsEvm { get; } = "LimitBpskR1B2RepRmsEvm";
        public static string LimitBpskR1B2RmsEvm { get; } = "LimitBpskR1B2RmsEvm";
        public static string LimitBpskR3B4RmsEvm { get; } = "LimitBpskR3B4RmsEvm";
        public static string LimitChipsEvm { get; } = "LimitChipsEvm";
        public static string LimitClockError { get; } = "LimitClockError";
        public static string LimitFreqError { get; } = "LimitFreqError";
        public static string LimitIQOffset { get; } = "LimitIQOffset";
        public static string LimitOFDMRmsEvm { get; } = "LimitOFDMRmsEvm";
        public static string LimitQpskR1B2RmsEvm { get; } = "LimitQpskR1B2RmsEvm";
        public static string LimitQpskR3B4RmsEvm { get; } = "LimitQpskR3B4RmsEvm";
        public static string LimitRfCarrSuppress { get; } = "LimitRfCarrSuppress";
        public static string LimitRmsEvm { get; } = "LimitRmsEvm";
        public static string MagErrorInSymbol { get; } = "MagErrorInSymbol";
        public static string MagErrorV { get; } = "MagErrorV";
        public static string MarkerXPFETime { get; } = "MarkerXPFETime";
        public static string MarkerXSubCarrier { get; } = "MarkerXSubCarrier";
        public static string MarkerXSymbol { get; } = "MarkerXSymbol";
        public static string MaxPeakEvmIndex { get; } = "MaxPeakEvmIndex";
        public static string MaxPowerofMcs7 { get; } = "MaxPowerofMcs7";
        public static string MaxResultLength { get; } = "MaxResultLength";
        public static string McsIndex { get; } = "McsIndex";
        public static string MeasFilterType { get; } = "MeasFilterType";
        public static string MeasInterval { get; } = "MeasInterval";
        public static string MeasOffset { get; } = "MeasOffset";
        public static string MirrorFreq { get; } = "MirrorFreq";
        public static string ModFormat { get; } = "ModFormat";
        public static string NotSounding { get; } = "NotSounding";
        public static string OFDM11acUserInfoV { get; } = "OFDM11acUserInfoV";
        public static string OFDM11acVHTSIGAStat { get; } = "OFDM11acVHTSIGAStat";
        public static string OFDM11acVHTSigBitV { get; } = "OFDM11acVHTSigBitV";
        public static string OFDM11ahSIGAStat { get; } = "OFDM11ahSIGAStat";
        public static string OFDM11ahSIGBStat { get; } = "OFDM11ahSIGBStat";
        public static string OFDM11ahSIGStat { get; } = "OFDM11ahSIGStat";
        public static string OFDM11ahSU { get; } = "OFDM11ahSU";
        public static string OFDM11ahSigAplusBBitV { get; } = "OFDM11ahSigAplusBBitV";
        public static string OFDM11ahSigBitV { get; } = "OFDM11ahSigBitV";
        public static string OFDM11ahStd { get; } = "OFDM11ahStd";
        public static string OFDM11axHESIGAStat { get; } = "OFDM11axHESIGAStat";
        public static string OFDM11axHESIGBStat { get; } = "OFDM11axHESIGBStat";
        public static string OFDM11axSigABitV { get; } = "OFDM11axSigABitV";
        public static string OFDM11axSigBCommonBitV1 { get; } = "OFDM11axSigBCommonBitV1";
        public static string OFDM11axSigBCommonBitV2 { get; } = "OFDM11axSigBCommonBitV2";
        public static string OFDM11nBurstInfoV { get; } = "OFDM11nBurstInfoV";
        public static string OFDM11nHTSIGStat { get; } = "OFDM11nHTSIGStat";
        public static string OFDM11nLSIGStat { get; } = "OFDM11nLSIGStat";
        public static string OFDM11nStd { get; } = "OFDM11nStd";
        public static string OFDM11nStreamsOut { get; } = "OFDM11nStreamsOut";
        public static string OFDMActuralModeFormat { get; } = "OFDMActuralModeFormat";
        public static string OFDMIqGainImbV { get; } = "OFDMIqGainImbV";
        public static string OFDMIqQuarErrorV { get; } = "OFDMIqQuarErrorV";
        public static string OFDMPreFreqErrV { get; } = "OFDMPreFreqErrV";
        public static string OFDMStatePositionV { get; } = "OFDMStatePositionV";
        public static string PeakBurstPowerAvg { get; } = "PeakBurstPowerAvg";
        public static string PeakBurstPowerMax { get; } = "PeakBurstPowerMax";
        public static string PeakEvmAvg { get; } = "PeakEvmAvg";
        public static string PeakEvmAvgByPercent { get; } = "PeakEvmAvgByPercent";
        public static string PeakEvmMax { get; } = "PeakEvmMax";
        public static string PeakEvmMaxByPercent { get; } = "PeakEvmMaxByPercent";
        public static string PeakMagErrorAvg { get; } = "PeakMagErrorAvg";
        public static string PeakMagErrorMax { get; } = "PeakMagErrorMax";
        public static string PeakPhaseErrorAvg { get; } = "PeakPhaseErrorAvg";
        public static string PeakPhaseErrorMax { get; } = "PeakPhaseErrorMax";
        public static string PeakToAvgRatioAvg { get; } = "PeakToAvgRatioAvg";
        public static string PeakToAvgRatioMax { get; } = "PeakToAvgRatioMax";
        public static string PhaseErrorInSymbol { get; } = "PhaseErrorInSymbol";
        public static string PhaseErrorV { get; } = "PhaseErrorV";
        public static string PilotEvmAvg { get; } = "PilotEvmAvg";
        public static string PilotEvmAvgByPercent { get; } = "PilotEvmAvgByPercent";
        public static string PilotEvmMax { get; } = "PilotEvmMax";
        public static string PilotEvmMaxByPercent { get; } = "PilotEvmMaxByPercent";
        public static string QFullPolarV { get; } = "QFullPolarV";
        public static string QPolarV { get; } = "QPolarV";
        public static string QuadrErrorAvg { get; } = "QuadrErrorAvg";
        public static string QuadrErrorMax { get; } = "QuadrErrorMax";
        public static string RefFilterType { get; } = "RefFilterType";
        public static string ResolutionBandwidth { get; } = "ResolutionBandwidth";
        public static string ResultLengthIn { get; } = "ResultLengthIn";
        public static string ResultLengthInAuto { get; } = "ResultLengthInAuto";
        public static string RfCarrSuppFailStatus { get; } = "RfCarrSuppFailStatus";
        public static string RmsEvmAvg { get; } = "RmsEvmAvg";
        public static string RmsEvmAvgByPercent { get; } = "RmsEvmAvgByPercent";
        public static string RmsEvmFailStatus { get; } = "RmsEvmFailStatus";
        public static string RmsEvmMax { get; } = "RmsEvmMax";
        public static string RmsEvmMaxByPercent { get; } = "RmsEvmMaxByPercent";
        public static string RmsMagErrorAvg { get; } = "RmsMagErrorAvg";
        public static string RmsMagErrorMax { get; } = "RmsMagErrorMax";
        public static string RmsPhaseErrorAvg { get; } = "RmsPhaseErrorAvg";
        public static string RmsPhaseErrorMax { get; } = "RmsPhaseErrorMax";
        public static string RuAllocationAuto { get; } = "RuAllocationAuto";
        public static string STBC { get; } = "STBC";
        public static string SearchLength { get; } = "SearchLength";
        public static string SegmentNumber { get; } = "SegmentNumber";
        public static string ShortGI { get; } = "ShortGI";
        public static string Smooth { get; } = "Smooth";
        public static string SmoothEqFiltLen { get; } = "SmoothEqFiltLen";
        public static string SmoothEqFilterState { get; } = "SmoothEqFilterState";
        public static string SmoothedEvmSymbolV { get; } = "SmoothedEvmSymbolV";
        public static string SubCarrierNum { get; } = "SubCarrierNum";
        public static string SubCarrierSel { get; } = "SubCarrierSel";
        public static string SymClkErrCompState { get; } = "SymClkErrCompState";
        public static string SymbolTimeAdjust { get; } = "SymbolTimeAdjust";
        public static string SymbolTimeAdjustAuto { get; } = "SymbolTimeAdjustAuto";
        public static string SyncTrainingSeq { get; } = "SyncTrainingSeq";
        public static string TimeOffset { get; } = "TimeOffset";
        public static string TotalSubCarrierNum { get; } = "TotalSubCarrierNum";
        public static string TrkAmplitude { get; } = "TrkAmplitude";
        public static string TrkMode { get; } = "TrkMode";
        public static string TrkPhase { get; } = "TrkPhase";
        public static string TrkTiming { get; } = "TrkTiming";
        public static string VecConstln { get; } = "VecConstln";
        public static string ViewFullVector { get; } = "ViewFullVector";
        public static string ViewIQPoints { get; } = "ViewIQPoints";
        public static string ViewIQPointsOffset { get; } = "ViewIQPointsOffset";
        public static string ViewIQRotation { get; } = "ViewIQRotation";
        public static string ViewIQRotationState { get; } = "ViewIQRotationState";
        public static string ViewSmoothTrace { get; } = "ViewSmoothTrace";
        public static string ViewSmoothWindowLength { get; } = "ViewSmoothWindowLength";
        public static string XScaleAutoEvm { get; } = "XScaleAutoEvm";
        public static string XScaleAutoEvmCarrier { get; } = "XScaleAutoEvmCarrier";
        public static string XScaleAutoEvmSymbol { get; } = "XScaleAutoEvmSymbol";
        public static string XScaleAutoGainImbalance { get; } = "XScaleAutoGainImbalance";
        public static string XScaleAutoMag { get; } = "XScaleAutoMag";
        public static string XScaleAutoPFE { get; } = "XScaleAutoPFE";
        public static string XScaleAutoPhase { get; } = "XScaleAutoPhase";
        public static string XScaleAutoQuadSkew { get; } = "XScaleAutoQuadSkew";
        public static string XScaleAutoUnusedToneError { get; } = "XScaleAutoUnusedToneError";
        public static string XScaleDiv { get; } = "XScaleDiv";
        public static string XScaleDivEvm { get; } = "XScaleDivEvm";
        public static string XScaleDivEvmCarrier { get; } = "XScaleDivEvmCarrier";
        public static string XScaleDivEvmSymbol { get; } = "XScaleDivEvmSymbol";
        public static string XScaleDivGainImbalance { get; } = "XScaleDivGainImbalance";
        public static string XScaleDivMag { get; } = "XScaleDivMag";
        public static string XScaleDivPFE { get; } = "XScaleDivPFE";
        public static string XScaleDivPhase { get; } = "XScaleDivPhase";
        public static string XScaleDivQuadSkew { get; } = "XScaleDivQuadSkew";
        public static string XScaleDivUnusedToneError { get; } = "XScaleDivUnusedToneError";
        public static string XScaleRef { get; } = "XScaleRef";
        public static string XScaleRefEvm { get; } = "XScaleRefEvm";
        public static string XScaleRefEvmCarrier { get; } = "XScaleRefEvmCarrier";
        public static string XScaleRefEvmSymbol { get; } = "XScaleRefEvmSymbol";
        public static string XScaleRefGainImbalance { get; } = "XScaleRefGainImbalance";
        public static string XScaleRefMag { get; } = "XScaleRefMag";
        public static string XScaleRefPFE { get; } = "XScaleRefPFE";
        public static string XScaleRefPhase { get; } = "XScaleRefPhase";
        public static string XScaleRefPos { get; } = "XScaleRefPos";
        public static string XScaleRefPosEvm { get; } = "XScaleRefPosEvm";
        public static string XScaleRefPosEvmCarrier { get; } = "XScaleRefPosEvmCarrier";
        public static string XScaleRefPosEvmSymbol { get; } = "XScaleRefPosEvmSymbol";
        public static string XScaleRefPosGainImbalance { get; } = "XScaleRefPosGainImbalance";
        public static string XScaleRefPosMag { get; } = "XScaleRefPosMag";
        public static string XScaleRefPosPFE { get; } = "XScaleRefPosPFE";
        public static string XScaleRefPosPhase { get; } = "XScaleRefPosPhase";
        public static string XScaleRefPosQuadSkew { get; } = "XScaleRefPosQuadSkew";
        public static string XScaleRefPosUnusedToneError { get; } = "XScaleRefPosUnusedToneError";
        public static string XScaleRefQuadSkew { get; } = "XScaleRefQuadSkew";
        public static string XScaleRefUnusedToneError { get; } = "XScaleRefUnusedToneError";
        public static string YScaleAutoEvmCarr { get; } = "YScaleAutoEvmCarr";
        public static string YScaleAutoEvmErr { get; } = "YScaleAutoEvmErr";
        public static string YScaleAutoEvmSymb { get; } = "YScaleAutoEvmSymb";
        public static string YScaleAutoGainImbalance { get; } = "YScaleAutoGainImbalance";
        public static string YScaleAutoMagErr { get; } = "YScaleAutoMagErr";
        public static string YScaleAutoPFE { get; } = "YScaleAutoPFE";
        public static string YScaleAutoPhaseErr { get; } = "YScaleAutoPhaseErr";
        public static string YScaleAutoQuadSkew { get; } = "YScaleAutoQuadSkew";
        public static string YScaleAutoUnusedToneError { get; } = "YScaleAutoUnusedToneError";
        public static string YScaleDiv { get; } = "YScaleDiv";
        public static string YScaleDivEvmCarr { get; } = "YScaleDivEvmCarr";
        public static string YScaleDivEvmErr { get; } = "YScaleDivEvmErr";
        public static string YScaleDivEvmSymb { get; } = "YScaleDivEvmSymb";
        public static string YScaleDivGainImbalance { get; } = "YScaleDivGainImbalance";
        public static string YScaleDivMagErr { get; } = "YScaleDivMagErr";
        public static string YScaleDivPFE { get; } = "YScaleDivPFE";
        public static string YScaleDivPhaseErr { get; } = "YScaleDivPhaseErr";
        public static string YScaleDivQuadSkew { get; } = "YScaleDivQuadSkew";
        public static string YScaleDivUnusedToneError { get; } = "YScaleDivUnusedToneError";
        public static string YScaleRef { get; } = "YScaleRef";
        public static string YScaleRefEvmCarr { get; } = "YScaleRefEvmCarr";
        public static string YScaleRefEvmErr { get; } = "YScaleRefEvmErr";
        public static string YScaleRefEvmSymb { get; } = "YScaleRefEvmSymb";
        public static string YScaleRefGainImbalance { get; } = "YScaleRefGainImbalance";
        public static string YScaleRefMagErr { get; } = "YScaleRefMagErr";
        public static string YScaleRefPFE { get; } = "YScaleRefPFE";
        public static string YScaleRefPhaseErr { get; } = "YScaleRefPhaseErr";
        public static string YScaleRefPos { get; } = "YScaleRefPos";
        public static string YScaleRefPosEvmCarr { get; } = "YScaleRefPosEvmCarr";
        public static string YScaleRefPosEvmErr { get; } = "YScaleRefPosEvmErr";
        public static string YScaleRefPosEvmSymb { get; } = "YScaleRefPosEvmSymb";
        public static string YScaleRefPosGainImbalance { get; } = "YScaleRefPosGainImbalance";
        public static string YScaleRefPosMagErr { get; } = "YScaleRefPosMagErr";
        public static string YScaleRefPosPFE { get; } = "YScaleRefPosPFE";
        public static string YScaleRefPosPhaseErr { get; } = "YScaleRefPosPhaseErr";
        public static string YScaleRefPosQuadSkew { get; } = "YScaleRefPosQuadSkew";
        public static string YScaleRefPosUnusedToneError { get; } = "YScaleRefPosUnusedToneError";
        public static string YScaleRefQuadSkew { get; } = "YScaleRefQuadSkew";
        public static string YScaleRefUnusedToneError { get; } = "YScaleRefUnusedToneError";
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
