/*
 * Builds the presentation values behind the ORFS measurement setup panel. The constructor first
 * merges shared GSM setup view data, then adds one value per ORFS parameter, each with its label,
 * units or entry map. Several values carry a modifier that reads the MeasType or MeasMethod
 * parameter and updates visibility or enabled state. MeasType and MeasMethod restrict each other,
 * so neither list offers a conflicting pair. The offset list, single offset frequency, wideband
 * noise and a local graph-visibility flag each follow the current method.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using MemberValue = Keysight.XFramework.Common.MemberValue;
using rs = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Orfs
{
    internal class OrfsMeasSetupViewData : MeasSetupViewData
    {
        internal const string OrfsModulationTab = "OrfsModulation"; 
        internal const string OrfsSwitchingTab = "OrfsSwitching";

        /// <summary>
        /// The merged view data objects all receive the same measurement, info and context as this
        /// object, so their values sit alongside the ORFS values added below.
        /// </summary>
        public OrfsMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Merge(new MeasSetupSettingsViewData(meas, info, context));
            Merge(new Xsa.Presentation.Common.ViewData.GsmMeasSetupSettingsViewData(meas, info, context));
            Merge(new GsmMeasSetupRadioViewData(meas, info, context, true));
            Merge(new GsmMeasSetupCarrierSetupViewData(meas, info, context));
            Merge(new Xsa.Presentation.Common.ViewData.GsmMeasSetupMeasTimeViewData(meas, info, context));
            Merge(new GsmMeasSetupBurstSyncViewData(meas, info, context));
            Merge(new GsmMeasSetupModSchemeViewData(meas, info, context));

            // The two enum values added first restrict each other through their modifiers; the
            // per-method values added next only read the method parameter.
            AddMeasType();
            AddMeasMethod();

            AddOffsetFreqList();
            AddSingleOffsetFreq();
            AddSweptWidebandNoiseOnOff();

            AddGraphOnDialogVisibility();      
                  
            AddFastAveraging();
            AddAveragingMethod();
            AddModRefPower();
            AddOffsetLimitsTitle();
            AddNonContiguousMeasRegion();
            AddLimitExceptionState();
            AddLimitExceptionRule();
            AddFastPeakDetection();
            AddSwitchingRefPowerType();
            AddSwitchingRefPower();
            AddPhaseNoiseOptimization();
            AddMultiCarrierBandExtension();
            AddIMProductOrder();
            AddMinFreqUsingDirectTime();
            AddRefPowerAverage();
            AddCarrierRbw();           
            AddOffsetRbw();
            AddRfSyncDelay();
        }

        private void AddMeasType()
        {
            // Each entry maps an enum member to a long label and a short label. ModAndSwitching
            // and FullFrameMod have distinct long and short texts, while Modulation and Switching
            // use the same text for both.
            Dictionary<object, LabelProvider> measTypeEntries = new Dictionary<object, LabelProvider>
            {
                { MeasType.ModAndSwitching, new LabelProvider { LabelFunc = () => EnumDisplayNames.ModAndSwitchLong, ShortLabelFunc = () => EnumDisplayNames.ModAndSwitch } },
                { MeasType.Modulation, new LabelProvider { LabelFunc = () => EnumDisplayNames.Modulation, ShortLabelFunc = () => EnumDisplayNames.Modulation } },
                { MeasType.Switching, new LabelProvider { LabelFunc = () => EnumDisplayNames.Switching, ShortLabelFunc = () => EnumDisplayNames.Switching } },
                { MeasType.FullFrameMod, new LabelProvider { LabelFunc = () => EnumDisplayNames.FullFrameModLong, ShortLabelFunc = () => EnumDisplayNames.FullFrameMod } },
            };

            // The parameter object is captured by the modifier closure, so its Value is read each
            // time the modifier runs, not when this method runs.
            var measMethod = Data.SafeGet<IEnumParameter>(MeasMethodTab);
            var paramValue = new EnumParamValue(Data, "MeasType", measTypeEntries);
            paramValue.LabelFunc = SoftpanelResources.Methods.MeasType;
            // The object array passed with the modifier names the method parameter as its
            // dependency.
            paramValue.Modifier = new ValueModifier<ParamValue>((value) =>
            {
                EnumParamValue enumValue = (EnumParamValue)value;
                EnumMemberInfo memberInfo_ModAndSw = enumValue.GetMemberInfo(MeasType.ModAndSwitching);
                EnumMemberInfo memberInfo_Mod = enumValue.GetMemberInfo(MeasType.Modulation);
                EnumMemberInfo memberInfo_Sw = enumValue.GetMemberInfo(MeasType.Switching);
                EnumMemberInfo memberInfo_FullFrame = enumValue.GetMemberInfo(MeasType.FullFrameMod);

                // Trace of the rules below. With Swept, ModAndSwitching and FullFrameMod are
                // disabled. With SingleOffset, only FullFrameMod is disabled. With MultipleOffset,
                // all four types are enabled. Modulation and Switching are never disabled. Each
                // disabled choice carries its own error message.
                memberInfo_ModAndSw.IsEnabled = !IsSweptMeasMethod(measMethod);
                memberInfo_ModAndSw.DisabledErrorMsg = SoftpanelResources.ModAndSwNotAvailWhenSwept;
                memberInfo_Mod.IsEnabled = true;
                memberInfo_Sw.IsEnabled = true;
                memberInfo_FullFrame.IsEnabled = !IsSweptMeasMethod(measMethod) && !IsSingleOffsetMeasMethod(measMethod);
                memberInfo_FullFrame.DisabledErrorMsg = SoftpanelResources.FullFrameModNotAvailWhenSweptOrSingleOffset;

            }, new object[] { measMethod });

            AddValue(paramValue);
        }
        /// <summary>
        /// Casts the raw parameter value to MeasType, so the parameter must hold a MeasType value.
        /// </summary>
        private bool IsModAndSwMeasType(IEnumParameter measType)
        {
            return (MeasType)measType.Value == MeasType.ModAndSwitching;
        }

        private bool IsFullFrameModMeasType(IEnumParameter measType)
        {
            return (MeasType)measType.Value == MeasType.FullFrameMod;
        }

        private void AddMeasMethod()
        {
            // Method choices use the same text for the long and short labels.
            Dictionary<object, LabelProvider> measMethodEntries = new Dictionary<object, LabelProvider>
            {
                { MeasMethod.MultipleOffset, new LabelProvider { LabelFunc = () => EnumDisplayNames.MultiOffset, ShortLabelFunc = () => EnumDisplayNames.MultiOffset } },
                { MeasMethod.SingleOffset, new LabelProvider { LabelFunc = () => EnumDisplayNames.SingleOffset, ShortLabelFunc = () => EnumDisplayNames.SingleOffset } },
                { MeasMethod.Swept, new LabelProvider { LabelFunc = () => EnumDisplayNames.Swept, ShortLabelFunc = () => EnumDisplayNames.Swept } },
            };

            // The type parameter is looked up by the same "MeasType" name under which AddMeasType
            // registered its value.
            var measType = Data.SafeGet<IEnumParameter>("MeasType");
            var paramValue = new EnumParamValue(Data, MeasMethodTab, measMethodEntries);
            paramValue.LabelFunc = SoftpanelResources.Methods.MeasMethod;
            paramValue.Modifier = new ValueModifier<ParamValue>((value) =>
            {
                EnumParamValue enumValue = (EnumParamValue)value;
                EnumMemberInfo memberInfo_MultiOffset = enumValue.GetMemberInfo(MeasMethod.MultipleOffset);
                EnumMemberInfo memberInfo_SingleOffset = enumValue.GetMemberInfo(MeasMethod.SingleOffset);
                EnumMemberInfo memberInfo_Swept = enumValue.GetMemberInfo(MeasMethod.Swept);

                // Mirrors AddMeasType. FullFrameMod disables SingleOffset and Swept, and
                // ModAndSwitching disables Swept. MultipleOffset stays enabled for every type, so
                // some method is always selectable.
                memberInfo_MultiOffset.IsEnabled = true;
                memberInfo_SingleOffset.IsEnabled = !IsFullFrameModMeasType(measType);
                memberInfo_SingleOffset.DisabledErrorMsg = SoftpanelResources.SingleOffsetNotAvailWhenFullFrameMod;
                memberInfo_Swept.IsEnabled = !IsModAndSwMeasType(measType) && !IsFullFrameModMeasType(measType);
                memberInfo_Swept.DisabledErrorMsg = SoftpanelResources.SweptNotAvailWhenModAndSwOrFullFrameMod;

            }, new object[] { measType });

            AddValue(paramValue);
        }

        private void AddOffsetFreqList()
        {
            // Shared by the modifier below; visibility is re-evaluated from the parameter's
            // current value.
            var measMethod = Data.SafeGet<IEnumParameter>(MeasMethodTab);

            Dictionary<object, LabelProvider> valueEntries = new Dictionary<object, LabelProvider>
            {
                { MultiOffsetFreqencyList.StandardList, new LabelProvider { LabelFunc = () => EnumDisplayNames.StandardFreqListLong, ShortLabelFunc = () => EnumDisplayNames.Standard } },
                { MultiOffsetFreqencyList.ShortList, new LabelProvider { LabelFunc = () => EnumDisplayNames.ShortFreqListLong, ShortLabelFunc = () => EnumDisplayNames.Short } },
                { MultiOffsetFreqencyList.CustomList, new LabelProvider { LabelFunc = () => EnumDisplayNames.CustomFreqListLong, ShortLabelFunc = () => EnumDisplayNames.Custom } },
                { MultiOffsetFreqencyList.LimitedCustomList, new LabelProvider { LabelFunc = () => EnumDisplayNames.LimitedCustomFreqListLong, ShortLabelFunc = () => EnumDisplayNames.LimitedCustom } },
            };

            var paramValue = new EnumParamValue(Data, "MultiOffsetFreqList", valueEntries);
            paramValue.LabelFunc = SoftpanelResources.Methods.OffsetFrequencyList;
            // The offset frequency list is shown only for MultipleOffset. The value stays
            // registered but is hidden for the other methods.
            paramValue.Modifier = new ValueModifier<ParamValue>(x => { x.IsVisible = IsMultiOffsetMeasMethod(measMethod); }, new object[] { measMethod });
            AddValue(paramValue);
        }

        /// <summary>
        /// Casts the raw value to MeasMethod; the same pattern is used by the single-offset and
        /// swept checks.
        /// </summary>
        private bool IsMultiOffsetMeasMethod(IEnumParameter measMethod)
        {
            return (MeasMethod)measMethod.Value == MeasMethod.MultipleOffset;
        }

        private void AddSingleOffsetFreq()
        {
            var measMethod = Data.SafeGet<IEnumParameter>(MeasMethodTab);
            // AddNumericValue registers the value under its parameter name. The next line fetches
            // it back from Values by that same string and attaches a modifier that shows it only
            // for SingleOffset, so the two strings must match.
            AddNumericValue("SingleOffsetFreq", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.SingleOffsetFreq);
            ((ParamValue)Values["SingleOffsetFreq"]).Modifier = new ValueModifier<ParamValue>(x => { x.IsVisible = IsSingleOffsetMeasMethod(measMethod); }, new object[] { measMethod });
        }

        private bool IsSingleOffsetMeasMethod(IEnumParameter measMethod)
        {
            return (MeasMethod)measMethod.Value == MeasMethod.SingleOffset;
        }

        private void AddSweptWidebandNoiseOnOff()
        {
            var measMethod = Data.SafeGet<IEnumParameter>(MeasMethodTab);
            // Same lookup pattern as the single offset frequency, but this on/off value is visible
            // only for Swept.
            AddOnOffValue("WidebandNoise", SoftpanelResources.Methods.WidebandNoise);
            ((ParamValue)Values["WidebandNoise"]).Modifier = new ValueModifier<ParamValue>(x => { x.IsVisible = IsSweptMeasMethod(measMethod); }, new object[] { measMethod });
        }

        /// <summary>
        /// Used by the MeasType modifier and the wideband noise modifier; the graph flag tests for
        /// Swept on its own.
        /// </summary>
        private bool IsSweptMeasMethod(IEnumParameter measMethod)
        {
            return (MeasMethod)measMethod.Value == MeasMethod.Swept;
        }

        private void AddFastAveraging()
        {
            AddOnOffValue("FastAverage", SoftpanelResources.Methods.FastAveraging);
        }

        private void AddAveragingMethod()
        {
            // Only long labels are given here, unlike the MeasType and MeasMethod entries, which
            // also set short labels.
            var avgMethodEntries = new Dictionary<object, LabelProvider>
            {
                { ModAverage.AvgPower, new LabelProvider { LabelFunc = () => EnumDisplayNames.PowerAvgRMS } },
                { ModAverage.LogAvgVideoDb, new LabelProvider {  LabelFunc = () => EnumDisplayNames.LogPowerVideo } },
            };

            var paramValue = new EnumParamValue(Data, "ModAverageMethod", avgMethodEntries);
            paramValue.LabelFunc = SoftpanelResources.Methods.AveragingMethod;
            AddValue(paramValue);
        }

        private void AddModRefPower()
        {
            // The numeric reference power and its auto/manual companion are separate values under
            // two parameter names.
            AddNumericValue("ModRefPower", UnitTerminations.DbmOnlyUnits, SoftpanelResources.Methods.ModRefPower);
            AddAutoManualValue("ModRefPowerAuto");
        }

        private void AddOffsetLimitsTitle()
        {
            // A label-only value that titles the offset limits group; it is created from a name,
            // not from the measurement data.
            var paramValue = new Keysight.XFramework.Presentation.LocalLabel("OffsetLimits");
            paramValue.LabelFunc = SoftpanelResources.Methods.OffsetLimitsTitle;
            AddValue(paramValue);
        }

        private void AddNonContiguousMeasRegion()
        {
            // These entries use EnumToLabelFunc delegates rather than LabelFunc lambdas.
            var nonContiguousMethodEntries = new Dictionary<object, LabelProvider>
            {
                { NonContiguousRegion.Inner, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Inner } },
                { NonContiguousRegion.Outer, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Outer } },
            };

            var paramValue = new EnumParamValue(Data, "NonContiguousRegion", nonContiguousMethodEntries);
            paramValue.LabelFunc = SoftpanelResources.Methods.NonContiguousMeasRegion;
            AddValue(paramValue);
        }

        private void AddLimitExceptionState()
        {
            AddOnOffValue("MultiCarrierLimitException", SoftpanelResources.Methods.LimitExceptionState);
        }

        private void AddLimitExceptionRule()
        {
            // TalkNoListenCustom and Custom map to the same display text.
            var limitExceptionRule = new Dictionary<object, LabelProvider>
            {
                {TestLimitExceptionType.TalkNoListenFixed,  new LabelProvider{ LabelFunc = () => EnumDisplayNames.ExceptionRuleFixed  } },
                {TestLimitExceptionType.TalkNoListenCustom,  new LabelProvider{ LabelFunc = () => EnumDisplayNames.ExceptionRuleCustom  } },
                {TestLimitExceptionType.Adaptive,  new LabelProvider{ LabelFunc = () => EnumDisplayNames.ExceptionRuleAdaptive  } },
                {TestLimitExceptionType.Custom,  new LabelProvider{ LabelFunc = () => EnumDisplayNames.ExceptionRuleCustom  } },
            };

            var paramValue = new EnumParamValue(Data, "TestLimitExceptionType", limitExceptionRule);
            paramValue.LabelFunc = SoftpanelResources.Methods.LimitExceptionRule;
            // The two talk-no-listen entries stay in the entry map, so a parameter holding either
            // still has a label, but they are marked not visible as choices. Only Adaptive and
            // Custom are shown.
            paramValue.GetMemberInfo(TestLimitExceptionType.TalkNoListenFixed).IsVisible = false;
            paramValue.GetMemberInfo(TestLimitExceptionType.TalkNoListenCustom).IsVisible = false;
            paramValue.GetMemberInfo(TestLimitExceptionType.Adaptive).IsVisible = true;
            paramValue.GetMemberInfo(TestLimitExceptionType.Custom).IsVisible = true;
            AddValue(paramValue);
        }

        private void AddFastPeakDetection()
        {
            AddOnOffValue("FastPeakDet", SoftpanelResources.Methods.FastPeakDetection);
        }

        private void AddSwitchingRefPowerType()
        {
            // Reference power type for switching; the entries use EnumToLabelFunc delegates, like
            // the non-contiguous region entries.
            var refPowerTypeEntries = new Dictionary<object, LabelProvider>
            {
                { TransRefPowerType.Average, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Average } },
                { TransRefPowerType.MaxHold, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.MaxHold } },
            };

            var paramValue = new EnumParamValue(Data, "TransRefPowerType", refPowerTypeEntries);
            paramValue.LabelFunc = SoftpanelResources.Methods.SwitchingRefPowerTypeTitle;
            AddValue(paramValue);
        }

        private void AddSwitchingRefPower()
        {
            // Numeric switching reference power with its own auto/manual value, registered the
            // same way as the modulation reference power.
            AddNumericValue("TransRefPower", UnitTerminations.DbmOnlyUnits, SoftpanelResources.Methods.SwitchingRefPower);
            AddAutoManualValue("TransRefPowerAuto");
        }

        private void AddPhaseNoiseOptimization()
        {
            // The helper builds the full entry map from the measurement data, and only part of it
            // is kept below.
            PhaseNoiseOptimizationUtils utils = new PhaseNoiseOptimizationUtils(Data);
            var defaultEntries = utils.ConstructPhaseNoiseOptimizationEntries(Data);

            // Copies only the entries whose integer keys are 2 and 3, boxing each key as object.
            // If defaultEntries lacks either key, the indexer throws KeyNotFoundException and
            // construction fails.
            var valueEntries = new int[]{2,3}.ToDictionary(key => (object)key, key => defaultEntries[key]);

            // The parameter name includes spaces and must match the measurement's parameter name
            // exactly.
            var paramValue = new EnumParamValue(Data, "Phase Noise Opt", valueEntries);
            paramValue.LabelFunc = SoftpanelResources.Methods.PhaseNoiseOptimization;
            AddValue(paramValue);
        }

        private void AddMultiCarrierBandExtension()
        {
            AddNumericValue("BandExtensionForMC", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MulticarrierBandExtensionTitle);
        }

        private void AddIMProductOrder()
        {
            // A plain count with no units, unlike the frequency-valued neighbours.
            AddNumericValue("OrderOfIntermodProducts", Units.NoUnits, SoftpanelResources.Methods.IMProductOrder);
        }

        private void AddMinFreqUsingDirectTime()
        {
            AddNumericValue("MinFreqUsingDtd", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MinFreqUsingDirectTimeTitle);
        }

        private void AddRefPowerAverage()
        {
            // The parameter name string is used exactly as spelled; its auto/manual companion has
            // a different name pattern.
            AddNumericValue("RefPowerAveraqge", Units.NoUnits, SoftpanelResources.Methods.RefPowerAverage);
            AddAutoManualValue("RefPowerAverageState");
        }

        private void AddCarrierRbw()
        {
            // The modulation carrier RBW has an auto/manual companion, while the switching carrier
            // RBW is added without one. Both share the same label text.
            AddNumericValue("ModCarrierRbw", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.CarrierRbw);
            AddAutoManualValue("ModCarrierRbwAuto");
            AddNumericValue("TransCarrierRbw", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.CarrierRbw);
        }

        private void AddOffsetRbw()
        {
            // Modulation gets three offset RBW ranges and switching gets two. Labels are shared
            // across the matching ranges, so the two sets are told apart only by parameter name.
            AddNumericValue("ModCloseOffsetRbw", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.OffsetRbwLessThan1800kHzTitle);
            AddNumericValue("ModFarOffsetRbw", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.OffsetRbwGreaterThanOrEqualTo1800kHzTitle);
            AddNumericValue("ModFar2OffsetRbw", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.OffsetRbwGreaterThan6MHzTitle);
            AddNumericValue("TransCloseOffsetRbw", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.OffsetRbwLessThan1800kHzTitle);
            AddNumericValue("TransFarOffsetRbw", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.OffsetRbwGreaterThanOrEqualTo1800kHzTitle);
        }

        private void AddRfSyncDelay()
        {
            // Built directly rather than through AddNumericValue, so that units can be set from
            // the time terminations parsed without semantics.
            var paramValue = new NumericParamValue(Data, "RFSyncDelay");
            paramValue.LabelFunc = SoftpanelResources.Methods.RfSyncDelay;
            paramValue.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            AddValue(paramValue);
        }

        #region For CCA graph visibility

        /// <summary>
        /// Adds a local boolean that is not a measurement parameter. Its modifier keeps it equal to
        /// whether the current method is Swept.
        /// </summary>
        private void AddGraphOnDialogVisibility()
        {
            //This value is used to hide the Graph On button on Carrier Configuration dialog for certain meas methods
            var x = new LocalBoolValueEx("GraphOnCarrierConfigVisibleState");         
            // Starts false until the modifier first runs.
            x.Value = false;
            
            // This modifier takes the data object and the method parameter name as its dependency,
            // rather than an array of parameter objects as the other modifiers do.
            x.Modifier = new ValueModifier<LocalValueEx<bool>>(Data, value =>
            {
                // Reads the parameter through the typed MeasMethod interface, so no cast is
                // needed. Swept gives true; MultipleOffset and SingleOffset give false.
                var measMethod = Data.SafeGet<IEnumParameter<MeasMethod>>(MeasMethodTab).Value;
                var graphOnDialogVisibilty = measMethod == MeasMethod.Swept;

                value.Value = graphOnDialogVisibilty;
                
            },
            MeasMethodTab);

            AddValue(x);
        }

        #endregion

    }
}
