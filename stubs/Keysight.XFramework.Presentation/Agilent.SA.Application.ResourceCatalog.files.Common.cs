// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Application.ResourceCatalog.files.Common, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Application.ResourceCatalog.files.Common
{
    public partial class CommonResources
    {
        public static dynamic AttenuationDisabledWhenPreampOn { get; set; }
        public static dynamic AttenuationFixedAtSettingForWidePowerRange { get; set; }
        public static dynamic BandMarkerAllControlsDisabledWhenBandMarkerBandFuncionOff { get; set; }
        public static dynamic CommonCannotBeChangedRBW { get; set; }
        public static dynamic CommonMessages_ThisInfoRequiresZeroSpanToBeOff { get; set; }
        public static dynamic CommonNotSupportedInTheZeroSpan { get; set; }
        public static dynamic CommonValueDisabled { get; set; }
        public static dynamic DiskAccessBlocked { get; set; }
        public static dynamic FaultFileOpenFailed { get; set; }
        public static dynamic FaultNotLicensed { get; set; }
        public static dynamic FaultOperationServiceIsNotReady { get; set; }
        public static dynamic FaultOperationServiceNotAvailable { get; set; }
        public static dynamic FeatureUnavailableForThisRangeError { get; set; }
        public static dynamic GpibDisabled { get; set; }
        public static dynamic HardKeyDisabled { get; set; }
        public static dynamic IDS_STR_FLT_BW_1MHZ_NOT_AVAILABLE { get; set; }
        public static dynamic MarkerAllDependentControlsAreDisabledWhenMarkerIsFixedMode { get; set; }
        public static dynamic MarkerBadSignalTrackSettings { get; set; }
        public static dynamic MarkerSearchFunctionNotAvailable { get; set; }
        public static dynamic MsgMeasurementInProgress { get; set; }
        public static dynamic MultipleChannelToBeSupported { get; set; }
        public static dynamic NormalView { get; set; }
        public static dynamic NotCurrentlyAvailable { get; set; }
        public static dynamic ParameterLockedBecauseFromSettingCannotBeApplied { get; set; }
        public static dynamic ProjectFeatureCompatibilityMessage { get; set; }
        public static dynamic RangingNeedsAutoMode { get; set; }
        public static dynamic RequiresPVTGate { get; set; }
        public static dynamic ResourceNotFitted { get; set; }
        public static dynamic SetImmediateHwAvgMsg { get; set; }
        public static dynamic SignalTrack_CPActive { get; set; }
        public static dynamic SignalTrack_FMMarkerActive { get; set; }
        public static dynamic SignalTrack_ZeroSpanActive { get; set; }
        public static dynamic SignalTrackDisabledMessage { get; set; }
        public static dynamic SignalTrackDisabledMessageBlankView { get; set; }
        public static dynamic SignalTrackDisabledMessageZeroSpanOn { get; set; }
        public static dynamic STR_D_e_l_t_a__Source_Not_Equal_Zero { get; set; }
        public static dynamic STR_Signal_Not_Zoomed_In { get; set; }
        public static dynamic TRC_336_DISABLEDUPPERPANE { get; set; }
        public static dynamic Trigger { get; set; }
        public CommonResources() { }
    }
}
