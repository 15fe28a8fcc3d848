// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Application.ResourceCatalog.files.Common, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Application.ResourceCatalog.files.Common
{
    public partial class CommonResources
    {
        public static global::Keysight.XFramework.Common.ResourceString AttenuationDisabledWhenPreampOn { get; set; } = "AttenuationDisabledWhenPreampOn";
        public static global::Keysight.XFramework.Common.ResourceString AttenuationFixedAtSettingForWidePowerRange { get; set; } = "AttenuationFixedAtSettingForWidePowerRange";
        public static global::Keysight.XFramework.Common.ResourceString BandMarkerAllControlsDisabledWhenBandMarkerBandFuncionOff { get; set; } = "BandMarkerAllControlsDisabledWhenBandMarkerBandFuncionOff";
        public static global::Keysight.XFramework.Common.ResourceString CommonCannotBeChangedRBW { get; set; } = "CommonCannotBeChangedRBW";
        public static global::Keysight.XFramework.Common.ResourceString CommonMessages_ThisInfoRequiresZeroSpanToBeOff { get; set; } = "CommonMessages_ThisInfoRequiresZeroSpanToBeOff";
        public static global::Keysight.XFramework.Common.ResourceString CommonNotSupportedInTheZeroSpan { get; set; } = "CommonNotSupportedInTheZeroSpan";
        public static global::Keysight.XFramework.Common.ResourceString CommonValueDisabled { get; set; } = "CommonValueDisabled";
        public static global::Keysight.XFramework.Common.ResourceString DiskAccessBlocked { get; set; } = "DiskAccessBlocked";
        public static global::Keysight.XFramework.Common.ResourceString FaultFileOpenFailed { get; set; } = "FaultFileOpenFailed";
        public static global::Keysight.XFramework.Common.ResourceString FaultNotLicensed { get; set; } = "FaultNotLicensed";
        public static global::Keysight.XFramework.Common.ResourceString FaultOperationServiceIsNotReady { get; set; } = "FaultOperationServiceIsNotReady";
        public static global::Keysight.XFramework.Common.ResourceString FaultOperationServiceNotAvailable { get; set; } = "FaultOperationServiceNotAvailable";
        public static global::Keysight.XFramework.Common.ResourceString FeatureUnavailableForThisRangeError { get; set; } = "FeatureUnavailableForThisRangeError";
        public static global::Keysight.XFramework.Common.ResourceString GpibDisabled { get; set; } = "GpibDisabled";
        public static global::Keysight.XFramework.Common.ResourceString HardKeyDisabled { get; set; } = "HardKeyDisabled";
        public static global::Keysight.XFramework.Common.ResourceString IDS_STR_FLT_BW_1MHZ_NOT_AVAILABLE { get; set; } = "IDS_STR_FLT_BW_1MHZ_NOT_AVAILABLE";
        public static global::Keysight.XFramework.Common.ResourceString MarkerAllDependentControlsAreDisabledWhenMarkerIsFixedMode { get; set; } = "MarkerAllDependentControlsAreDisabledWhenMarkerIsFixedMode";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBadSignalTrackSettings { get; set; } = "MarkerBadSignalTrackSettings";
        public static global::Keysight.XFramework.Common.ResourceString MarkerSearchFunctionNotAvailable { get; set; } = "MarkerSearchFunctionNotAvailable";
        public static global::Keysight.XFramework.Common.ResourceString MsgMeasurementInProgress { get; set; } = "MsgMeasurementInProgress";
        public static global::Keysight.XFramework.Common.ResourceString MultipleChannelToBeSupported { get; set; } = "MultipleChannelToBeSupported";
        public static global::Keysight.XFramework.Common.ResourceString NormalView { get; set; } = "NormalView";
        public static global::Keysight.XFramework.Common.ResourceString NotCurrentlyAvailable { get; set; } = "NotCurrentlyAvailable";
        public static global::Keysight.XFramework.Common.ResourceString ParameterLockedBecauseFromSettingCannotBeApplied { get; set; } = "ParameterLockedBecauseFromSettingCannotBeApplied";
        public static global::Keysight.XFramework.Common.ResourceString ProjectFeatureCompatibilityMessage { get; set; } = "ProjectFeatureCompatibilityMessage";
        public static global::Keysight.XFramework.Common.ResourceString RangingNeedsAutoMode { get; set; } = "RangingNeedsAutoMode";
        public static global::Keysight.XFramework.Common.ResourceString RequiresPVTGate { get; set; } = "RequiresPVTGate";
        public static global::Keysight.XFramework.Common.ResourceString ResourceNotFitted { get; set; } = "ResourceNotFitted";
        public static global::Keysight.XFramework.Common.ResourceString SetImmediateHwAvgMsg { get; set; } = "SetImmediateHwAvgMsg";
        public static global::Keysight.XFramework.Common.ResourceString SignalTrack_CPActive { get; set; } = "SignalTrack_CPActive";
        public static global::Keysight.XFramework.Common.ResourceString SignalTrack_FMMarkerActive { get; set; } = "SignalTrack_FMMarkerActive";
        public static global::Keysight.XFramework.Common.ResourceString SignalTrack_ZeroSpanActive { get; set; } = "SignalTrack_ZeroSpanActive";
        public static global::Keysight.XFramework.Common.ResourceString SignalTrackDisabledMessage { get; set; } = "SignalTrackDisabledMessage";
        public static global::Keysight.XFramework.Common.ResourceString SignalTrackDisabledMessageBlankView { get; set; } = "SignalTrackDisabledMessageBlankView";
        public static global::Keysight.XFramework.Common.ResourceString SignalTrackDisabledMessageZeroSpanOn { get; set; } = "SignalTrackDisabledMessageZeroSpanOn";
        public static global::Keysight.XFramework.Common.ResourceString STR_D_e_l_t_a__Source_Not_Equal_Zero { get; set; } = "STR_D_e_l_t_a__Source_Not_Equal_Zero";
        public static global::Keysight.XFramework.Common.ResourceString STR_Signal_Not_Zoomed_In { get; set; } = "STR_Signal_Not_Zoomed_In";
        public static global::Keysight.XFramework.Common.ResourceString TRC_336_DISABLEDUPPERPANE { get; set; } = "TRC_336_DISABLEDUPPERPANE";
        public static global::Keysight.XFramework.Common.ResourceString Trigger { get; set; } = "Trigger";
        public CommonResources() { }
    }
}
