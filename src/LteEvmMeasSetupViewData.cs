/*
 * Builds the setup view data for an LTE EVM measurement. Initialize fetches component-carrier,
 * allocation and mapping providers from the measurement, then calls a fixed series of Add* methods
 * that create parameter values and register each one with AddValue. Most values read and write
 * through _activeCcProvider, so they track whatever carrier that provider exposes. ValueModifier
 * objects are each built from an action plus the values it reads, and they set IsVisible,
 * IsReadOnly or units on the values they are attached to; several are kept in fields so other
 * setup code can attach the same rule. ComputedValue fields derive effective user counts from the
 * auto-detect switch and the manual counts.
 */
namespace Xsa.Presentation
{
    #region Using

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Lte;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Serialize;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #endregion

    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        #region Fields
        
        /// <summary>
        /// Selected component carrier parameter, looked up from Data with SafeGet in Initialize.
        /// </summary>
        protected IEnumParameter _selectedCC;
        protected Units _dbUnits;
        /// <summary>
        /// Converter built over _dbUnits in Initialize; like _dbUnits, it is null until Initialize
        /// runs.
        /// </summary>
        protected ValueConverter _dbConverter;
        /// <summary>
        /// Hidden, read-only constants (true and 0) created in AddCommonViewData.
        /// </summary>
        protected LocalBoolValue _invisibleBool;
        protected LocalIntValue _invisibleInt;
        /// <summary>
        /// Resource-block auto-detect switch; many modifiers and computed counts below read it, so
        /// AddCommonViewData creates it before any of them.
        /// </summary>
        protected BooleanParamValue _rbAutoDetectEnabled;
        protected EnumParamValue _rbAutoDetectMode;
        protected NumericParamValue _dlUserCount;
        protected NumericParamValue _dlDecodedUserCount;
        /// <summary>
        /// Derived count, not a stored parameter: the decoded count when auto-detect is on,
        /// otherwise the manual downlink count.
        /// </summary>
        protected ComputedValue<int> _dlEffectiveUserCount;
        protected NumericParamValue _ulUserCount;
        protected ComputedValue<int> _ulEffectiveUserCount;
        protected NumericParamValue _dlAutoUserCount;
        protected EnumParamValue _txAntennaNum;
        protected EnumParamValue _activeCcBw;
        protected BooleanParamValue _homEnabled;
        /// <summary>
        /// Both providers come from ILteAdvUserDataProviders in Initialize; _activeCcProvider backs
        /// most values, and _activeCcIndexProvider indexes the bandwidth parameter.
        /// </summary>
        protected IUiDataProvider<Agilent.SA.InstInterfaces.IDataDictionary> _activeCcProvider;
        protected IUiDataProvider<int> _activeCcIndexProvider;
        protected IValidUiDataProvider<int> _ulAutoUserIndexProvider;
        protected IValidUiDataProvider<int> _ulUserIndexProvider;
        protected IValidUiDataProvider<int> _dlAutoUserIndexProvider;
        protected IValidUiDataProvider<int> _dlUserIndexProvider;
        /// <summary>
        /// Shared modifiers created in AddCommonViewData and kept in fields, so any value given one
        /// of them follows the same visibility or read-only rule.
        /// </summary>
        protected ValueModifier<ParamValue> _modDlAutoDetect;
        protected ValueModifier<ParamValue> _modDlManualVisible;
        protected ValueModifier<ParamValue> _modDlNonPowerBased;
        protected ValueModifier<ParamValue> _modDlPowerBasedVisible;
        protected ValueModifier<ParamValue> _modDlNonPowerBasedVisible;
        protected ValueModifier<ParamValue> _modDlMbsfnActive;
        protected ValueModifier<ParamValue> _modDlPrsActive;
        protected ValueModifier<ParamValue> _modDlHasUser;
        protected ValueModifier<ParamValue> _modUlHasUser;
        protected ValueModifier<ParamValue> _modUlSrsActive;
        protected ValueModifier<ParamValue> _modUlPrachActive;
        /// <summary>
        /// Table modifier built on _ulEffectiveUserCount; its action calls Reset on the table it is
        /// applied to.
        /// </summary>
        protected ValueModifier<LocalDataTableEx> _modUlEffectiveUserCount;
        #endregion

        #region Protected

        /// <summary>
        /// NB-IoT counterparts of the LTE user-count values, providers and modifiers above, set up
        /// the same way in AddCommonViewData.
        /// </summary>
        protected NumericParamValue _ulNBIoTUserCount;
        protected ComputedValue<int> _ulNBIoTEffectiveUserCount;
        protected IValidUiDataProvider<int> _ulNBIoTAutoUserIndexProvider;
        protected IValidUiDataProvider<int> _ulNBIoTUserIndexProvider;
        protected IValidUiDataProvider<int> _dlNBIoTAutoUserIndexProvider;
        protected IValidUiDataProvider<int> _dlNBIoTUserIndexProvider;
        protected ValueModifier<ParamValue> _modUlNBIoTHasUser;
        protected ValueModifier<LocalDataTableEx> _modUlNBIoTEffectiveUserCount;
        protected NumericParamValue _dlNBIoTUserCount;
        protected ComputedValue<int> _dlNBIoTEffectiveUserCount;
        protected ValueModifier<ParamValue> _modDlNBIoTHasUser;
        protected ValueModifier<ParamValue> _modDlNBIoTAutoDetect;
        #endregion

        #region PUSCH, PUCCH, SRS, PRACH and NB-IoT values

        /// <summary>
        /// Mapping getter and allocation providers, all fetched in Initialize before any Add*
        /// method runs.
        /// </summary>
        protected ILteAdvUserMappingGetter mappingGetter;
        protected IValidUiDataProvider<ITwoDimIndex> puschAllocProvider;
        protected IValidUiDataProvider<ITwoDimIndex> pucchAllocProvider;
        protected IValidUiDataProvider<ITwoDimIndex> puschNBIoTAllocProvider;
        protected BooleanParamValue puschActive;
        protected BooleanParamValue puschUseChParams;
        protected BooleanParamValue puschUseCSFromDCI;
        protected NumericParamValue puschDciCyclicShift;
        protected NumericParamValue puschCyclicShift;
        protected NumericParamValue puschSlotCount;
        protected EnumParamValue puschSlotSelector;
        protected NumericParamValue ulPuschCountIndexArray;
        protected NumericParamValue ulPuschSlotSlotStart;
        protected BooleanParamValue puschNBIoTActive;
        protected NumericParamValue puschNBIoTSlotCount;
        protected EnumParamValue puschNBIoTSlotSelector;
        protected NumericParamValue puschNBIoTSlotStart;
        protected EnumParamValue ulRUTonesType;
        protected EnumParamValue npuschFormat;
        protected BooleanParamValue puschGroupHoppingEnabled;
        protected BooleanParamValue puschAutoSyncSlot;
        protected NumericParamValue puschNBIoTSubCarrierIndex_1;
        protected NumericParamValue puschNBIoTSubCarrierIndex_2;
        protected NumericParamValue puschNBIoTSubCarrierIndex_3;
        protected NumericParamValue puschNBIoTSubCarrierStartIndex;
        protected NumericParamValue puschNBIoTSubCarrierStartIndex_2;
        protected NumericParamValue puschNBIoTSubCarrierCount;
        protected NumericParamValue puschNBIoTGroupHoppingSubCarrierStart;
        protected NumericParamValue puschNBIoTGroupHoppingSeq;
        protected NumericParamValue puschNBIoTGrpHopSeqShiftPattern;
        protected EnumParamValue ulNBIoTUserSelector;
        protected BooleanParamValue ulNBIoTAutoPuschActive;
        protected EnumParamValue ulNBIoTAutoPuschDmrsInclude;
        /// <summary>
        /// These per-user lists are created empty with the object, so code can add to them without
        /// a null check.
        /// </summary>
        protected List<EnumParamValue> ulNBIoTUserRuTonesArray = new List<EnumParamValue>();
        protected List<BooleanParamValue> ulNBIoTUserPuschActiveArray = new List<BooleanParamValue>();
        protected List<EnumParamValue> puschUserIncludeArray = new List<EnumParamValue>();
        protected List<EnumParamValue> ulNBIoTUserPuschDmrsIncludeArray = new List<EnumParamValue>();
        protected EnumParamValue dlNBIoTUserSelector;
        protected BooleanParamValue dlNBIoTAutoPuschActive;
        protected List<EnumParamValue> dlNBIoTUserRuTonesArray = new List<EnumParamValue>();
        protected List<BooleanParamValue> dlNBIoTUserPuschActiveArray = new List<BooleanParamValue>();
        protected List<EnumParamValue> dlNBIoTPuschUserIncludeArray = new List<EnumParamValue>();
        protected List<EnumParamValue> dlNBIoTUserPuschDmrsIncludeArray = new List<EnumParamValue>();
        protected EnumParamValue numNrsPorts;
        protected int optionalNumCount;
        protected BooleanParamValue nPrachActive;
        protected EnumParamValue nprachInclude;
        protected BooleanParamValue pucchActive;
        protected NumericParamValue pucchRnti;
        protected BooleanParamValue pucchAutoSync;
        protected NumericParamValue pucchSlotStart;
        protected BooleanParamValue pucchUseChParams;
        protected NumericParamValue pucchOLSN;
        protected NumericParamValue pucchSlotCount;
        protected EnumParamValue pucchSlotSelector;
        protected NumericParamValue ulPucchCountIndexArray;
        protected NumericParamValue ulPucchSlotSlotStart;
        protected BooleanParamValue ulSrsActive;
        protected BooleanParamValue ulSrsAutoSync;
        protected BooleanParamValue ulPrachActive;
        #endregion

        #region Construction

        /// <summary>
        /// Only forwards its arguments to the base class; the view data itself is built later in
        /// Initialize.
        /// </summary>
        public LteEvmMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context) : base(meas, info, context)

        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds all view data. The base runs first, then the providers are fetched, because
        /// AddCommonViewData passes _activeCcProvider into its parameter values and a null provider
        /// there would leave them unbound.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            _dbUnits = UnitTerminations.DbUnits;
            _dbConverter = new NumericConverter(_dbUnits);
            // SafeGet is called with the component-carrier key and its result is stored as the
            // selected-carrier parameter.
            _selectedCC = Data.SafeGet<IEnumParameter>("LteAdvEvmSelectedComponentCarrier");
            // Each provider is read from a fresh GetInterface call on the measurement; all must be
            // set before the Add* calls that use them.
            _activeCcProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().ActiveCcProvider;
            _activeCcIndexProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().ActiveCcIndexProvider;
            mappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();
            puschAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PuschAllocProvider;
            pucchAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PucchAllocProvider;
            puschNBIoTAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PuschNBIoTAllocProvider;
            // The Add* methods run in this fixed order; AddCommonViewData goes first because it
            // creates the auto-detect switch and the shared modifiers that later values can use.
            AddCommonViewData();
            AddMeasTimeViewData();
            AddSyncFormatViewData();
            AddDecodeViewData();
            AddChannelProfileViewData();
            AddSettingsViewData();
            AddAdvSettingsViewData();
            AddAdvLimitViewData();
            AddAdvSyncViewData();
            AddSyncFormatAdvDemodViewData();
            AddRntiDciDecodeViewData();
            AddUplinkDecodeViewData();
            AddChanProfileDialogViewData();
            AddNBIoTSetupViewData();
        }

        private void AddCommonViewData()
        {
            // Constant true value, read-only but visible.
            LocalBoolValue dummyTrue = new LocalBoolValue("DummyTrue")
            {
                Value = true,
                IsReadOnly = true,
            };
            AddValue(dummyTrue);

            _invisibleBool = new LocalBoolValue("InvisibleBool")
            {
                Value = true,
                IsReadOnly = true,
                IsVisible = false,
            };
            AddValue(_invisibleBool);

            _invisibleInt = new LocalIntValue("InvisibleInt")
            {
                Value = 0,
                IsReadOnly = true,
                IsVisible = false,
            };
            AddValue(_invisibleInt);

            // Text comes from the resource method once, at creation.
            LocalStringValue touchSetting = new LocalStringValue("TouchSetting")
            {
                Value = SoftpanelResources.Methods.TouchSetting(),
            };
            AddValue(touchSetting);

            _rbAutoDetectEnabled = new BooleanParamValue(_activeCcProvider, "DemodLTERbAutoDetectEnabled")
            {
                InitLabelType = BoolLabelType.YesNo,
                LabelFunc = SoftpanelResources.Methods.RbAutoDetectEnabledTitle,
            };
            AddValue(_rbAutoDetectEnabled);

            // The cast unboxes Value as bool, so this assumes the switch holds a bool. Example:
            // switch off gives IsReadOnly true.
            Action<ParamValue> enabled = (pv) =>
            {
                pv.IsReadOnly = !(bool)_rbAutoDetectEnabled.Value;
            };
            // The action is wrapped by AddDownlinkVisible and the returned modifier is stored.
            _modDlAutoDetect = AddDownlinkVisible(new ValueModifier<ParamValue>(enabled, _rbAutoDetectEnabled));

            // Visible only for downlink with auto-detect off. Example: downlink and switch on
            // gives hidden.
            _modDlManualVisible = new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink && !(bool)_rbAutoDetectEnabled.Value;
            }, _direction, _rbAutoDetectEnabled);

            // Auto-detect mode takes _modDlAutoDetect, so it is read-only whenever the switch is
            // off.
            _rbAutoDetectMode = new EnumParamValue(_activeCcProvider, "DemodLTERbAutoDetectMode")
            {
                LabelFunc = SoftpanelResources.Methods.RbAutoDetectMode,
                DisabledMessageFunc = SoftpanelResources.Methods.RbAutoDetectWrong,
                Modifier = _modDlAutoDetect,
            };
            AddValue(_rbAutoDetectMode);

            // Read-only when auto-detect is off or the mode is PowerBased. Example: switch on,
            // mode PowerBased gives read-only; switch on, any other mode gives editable.
            _modDlNonPowerBased = AddDownlinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = !(bool)_rbAutoDetectEnabled.Value || (LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.PowerBased;
            }, _rbAutoDetectEnabled, _rbAutoDetectMode));

            // Visible for downlink with auto-detect on; editable only in PowerBased mode. Example:
            // downlink, on, PowerBased gives visible and editable.
            _modDlPowerBasedVisible = new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink && (bool)_rbAutoDetectEnabled.Value;
                pv.IsReadOnly = !((LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.PowerBased);
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode);

            // Mirror of the previous modifier: same visibility, but read-only exactly when the
            // mode is PowerBased.
            _modDlNonPowerBasedVisible = new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink && (bool)_rbAutoDetectEnabled.Value;
                pv.IsReadOnly = (LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.PowerBased;
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode);

            // Uses _modDlVisible, which this class does not create; the derived modifier below
            // makes dependent values read-only while MBSFN is off.
            BooleanParamValue mbsfnActive = new BooleanParamValue(_activeCcProvider, "DemodLTEMBSFNActive")
            {
                InitLabelType = BoolLabelType.YesNo,
                LabelFunc = SoftpanelResources.Methods.MBSFNActive,
                Modifier = _modDlVisible,
            };
            AddValue(mbsfnActive);

            _modDlMbsfnActive = AddDownlinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = !(bool)mbsfnActive.Value;
            }, mbsfnActive));

            // Same pattern as MBSFN, for PRS.
            BooleanParamValue prsActive = new BooleanParamValue(_activeCcProvider, "DemodLTEPRSActive")
            {
                InitLabelType = BoolLabelType.YesNo,
                LabelFunc = SoftpanelResources.Methods.PRSActive,
                Modifier = _modDlVisible,
            };
            AddValue(prsActive);

            _modDlPrsActive = AddDownlinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = !(bool)prsActive.Value;
            }, prsActive));

            // Manual downlink user count, registered with usesHex set to true.
            _dlUserCount = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_Count", usesHex: true);
            AddValue(_dlUserCount);

            // Takes _modDlNonPowerBased, so it is editable only when auto-detect is on and the
            // mode is not PowerBased.
            _dlDecodedUserCount = new NumericParamValue(_activeCcProvider, "DemodLTE_Auto_Decode_DL_Count", usesHex: true)
            {
                LabelFunc = SoftpanelResources.Methods.DLAutoDecodeUserCount,
                DisabledMessageFunc = SoftpanelResources.Methods.RbAutoDetectModeWrong,
                Modifier = _modDlNonPowerBased,
            };
            AddValue(_dlDecodedUserCount);

            _dlAutoUserCount = new NumericParamValue(_activeCcProvider, "DemodLTE_Auto_DL_Count", usesHex: true);
            AddValue(_dlAutoUserCount);

            // A typed null is passed as the dictionary for the computed values below, which get
            // their value from GetFunction instead of a stored parameter.
            Agilent.SA.InstInterfaces.IDataDictionary noSave = null;
            // Example: auto-detect on, decoded 3, manual 5 gives 3; auto-detect off gives 5.
            _dlEffectiveUserCount = new ComputedValue<int>(noSave, "DlEffectiveUserCount", false, _rbAutoDetectEnabled, _dlUserCount, _dlDecodedUserCount)
            {
                GetFunction = () => (bool)_rbAutoDetectEnabled.Value ? (int)_dlDecodedUserCount.Value : (int)_dlUserCount.Value,
            };

            // Read-only while the manual downlink count is below 1, e.g. 0.
            _modDlHasUser = AddDownlinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = _dlUserCount.Value < 1;
            }, _dlUserCount));

            _ulUserCount = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_Count", usesHex: true);
            AddValue(_ulUserCount);

            // With auto-detect on, the uplink effective count is fixed at 1; otherwise it equals
            // the manual uplink count. Example: on with manual 4 gives 1.
            _ulEffectiveUserCount = new ComputedValue<int>(noSave, "UlEffectiveUserCount", false, _rbAutoDetectEnabled, _ulUserCount)
            {
                GetFunction = () => (bool)_rbAutoDetectEnabled.Value ? 1 : (int)_ulUserCount.Value,
            };

            _modUlHasUser = AddUplinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = _ulUserCount.Value < 1;
            }, _ulUserCount));

            // Built on _ulEffectiveUserCount; its action resets the table it is applied to.
            _modUlEffectiveUserCount = new ValueModifier<LocalDataTableEx>((table) =>
            {
                table.Reset();
            }, _ulEffectiveUserCount);

            _ulNBIoTUserCount = new NumericParamValue(_activeCcProvider, ParamKeys.NbIotUlUserCountParamKey, usesHex: true);
            AddValue(_ulNBIoTUserCount);

            // Effective NB-IoT uplink count simply mirrors the manual count; unlike the LTE
            // counts, true is passed as the third argument.
            _ulNBIoTEffectiveUserCount = new ComputedValue<int>(noSave, "UlNBIoTEffectiveUserCount", true, _ulNBIoTUserCount)
            {
                GetFunction = () => (int)_ulNBIoTUserCount.Value,
            };

            _modUlNBIoTHasUser = AddUplinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = _ulNBIoTUserCount.Value < 1;
            }, _ulNBIoTUserCount));

            _modUlNBIoTEffectiveUserCount = new ValueModifier<LocalDataTableEx>((table) =>
            {
                table.Reset();
            }, _ulNBIoTEffectiveUserCount);

            _dlNBIoTUserCount = new NumericParamValue(_activeCcProvider, ParamKeys.NbIotDlUserCountParamKey, usesHex: true);
            AddValue(_dlNBIoTUserCount);

            // With auto-detect on, the NB-IoT downlink effective count is the constant
            // AdvEvmDefaults.DefaultDlNBIoTDecodedUserCount; otherwise the manual count.
            _dlNBIoTEffectiveUserCount = new ComputedValue<int>(noSave, "DlNBIoTEffectiveUserCount", true, _rbAutoDetectEnabled, _dlNBIoTUserCount)
            {
                GetFunction = () => (bool)_rbAutoDetectEnabled.Value ? AdvEvmDefaults.DefaultDlNBIoTDecodedUserCount : (int)_dlNBIoTUserCount.Value,
            };

            _modDlNBIoTHasUser = AddDownlinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = _dlNBIoTUserCount.Value < 1;
            }, _dlNBIoTUserCount));

            // Same rule as _modDlAutoDetect, kept as a separate instance for NB-IoT values.
            _modDlNBIoTAutoDetect = AddDownlinkVisible(new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsReadOnly = !(bool)_rbAutoDetectEnabled.Value;
            }, _rbAutoDetectEnabled));

        }

        /// <summary>
        /// Sets up result length, measurement offset and interval, analysis boundary and the
        /// capture-time action.
        /// </summary>
        private void AddMeasTimeViewData()
        {
            // Fixed units for the symbol-based offset and interval values.
            Units stsUnits = new Units("symbols");
            ValueConverter stsConverter = new NumericConverter(stsUnits);

            Units nPrachSymbolGroupUnits = new Units("sym groups");
            ValueConverter nPrachSymbolGroupConverter = new NumericConverter(nPrachSymbolGroupUnits);

            // Bandwidth is read from Data through the carrier index provider and typed as
            // LteBWType.
            _activeCcBw = new EnumParamValue(Data, "ModeDemodLTEBW", _activeCcIndexProvider, typeof(LteBWType));
            AddValue(_activeCcBw);

            // This local shadows the nPrachActive field and is used here only as an input to the
            // two modifiers below.
            BooleanParamValue nPrachActive = new BooleanParamValue(_activeCcProvider, "DemodNBIoT_PRACH_Active");

            // Switches units and converter together so displayed and parsed numbers agree.
            // Example: NB-IoT, 1.4 MHz, NPRACH active gives "sym groups"; any other combination
            // gives the slot-interval units.
            ValueModifier<ParamValue> offsetIntModifier = new ValueModifier<ParamValue>(pv =>
            {
                bool isNPrach = (LteLinkType)_direction.Value == LteLinkType.NBIoT && (LteBWType)_activeCcBw.Value == LteBWType.MHz_1_4 && (bool)nPrachActive.Value;
                ((NumericParamValue)pv).Units = isNPrach ? nPrachSymbolGroupUnits : _slotIntervalUnits;
                ((NumericParamValue)pv).Converter = isNPrach ? nPrachSymbolGroupConverter : _slotIntervalConverter;
            }, _direction, _activeCcBw, nPrachActive);

            NumericParamValue resultLength = new NumericParamValue(_activeCcProvider, "DemodLTEResLen")
            {
                LabelFunc = SoftpanelResources.Methods.ResultLength,
                Modifier = offsetIntModifier,
            };
            AddValue(resultLength);

            // Maps the alias key onto DemodLTEResLen, so the second result-length value, created
            // with this KeyMap, can reach the same parameter under another label.
            ValuesInfo.KeyMap.Add("ResultLengthCaptureInterval", "DemodLTEResLen");
            resultLength = new NumericParamValue(_activeCcProvider, "ResultLengthCaptureInterval", ValuesInfo.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.ResultLengthCaptureInterval,
                Modifier = offsetIntModifier,
            };
            AddValue(resultLength);

            NumericParamValue measOffsetSlot = new NumericParamValue(_activeCcProvider, "DemodLTEMeasOffsetSlot")
            {
                LabelFunc = SoftpanelResources.Methods.MeasOffsetSlot,
                Modifier = offsetIntModifier,
            };
            AddValue(measOffsetSlot);

            // Symbol-based values keep fixed "symbols" units and do not take offsetIntModifier.
            NumericParamValue measOffsetSym = new NumericParamValue(_activeCcProvider, "DemodLTEMeasOffsetSym")
            {
                LabelFunc = SoftpanelResources.Methods.MeasOffsetSym,
                Units = stsUnits,
                Converter = stsConverter,
            };
            AddValue(measOffsetSym);

            NumericParamValue measIntSlot = new NumericParamValue(_activeCcProvider, "DemodLTEMeasIntSlot")
            {
                LabelFunc = SoftpanelResources.Methods.MeasIntSlot,
                Modifier = offsetIntModifier,
            };
            AddValue(measIntSlot);

            NumericParamValue measIntSym = new NumericParamValue(_activeCcProvider, "DemodLTEMeasIntSym")
            {
                LabelFunc = SoftpanelResources.Methods.MeasIntSym,
                Units = stsUnits,
                Converter = stsConverter,
            };
            AddValue(measIntSym);

            EnumParamValue analysisBoundary = new EnumParamValue(_activeCcProvider, "DemodLTEAnalysisBoundary")
            {
                LabelFunc = SoftpanelResources.Methods.AnalysisBoundary,
            };
            AddValue(analysisBoundary);

            // Label pairs for the five NB-IoT boundary values; the slot entry is the only one with
            // a separate short label.
            Dictionary<object, LabelProvider> analysisBoundaryLabels = new Dictionary<object, LabelProvider>();
            analysisBoundaryLabels.Add(NBIoTAnalysisBound.FrameAB, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Frame, ShortLabelFunc = SoftpanelResources.Methods.Frame });
            analysisBoundaryLabels.Add(NBIoTAnalysisBound.HalfframeAB, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Halfframe, ShortLabelFunc = SoftpanelResources.Methods.Halfframe });
            analysisBoundaryLabels.Add(NBIoTAnalysisBound.SubframeAB, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Subframe, ShortLabelFunc = SoftpanelResources.Methods.Subframe });
            analysisBoundaryLabels.Add(NBIoTAnalysisBound.SlotAB, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.NBIoTSlot, ShortLabelFunc = SoftpanelResources.Methods.NBIoTSlotShort });
            analysisBoundaryLabels.Add(NBIoTAnalysisBound.TwoFramesAB, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.NBIoTTwoFrames, ShortLabelFunc = SoftpanelResources.Methods.NBIoTTwoFrames });
            // The variable is reused, and both boundary values are registered.
            analysisBoundary = new EnumParamValue(_activeCcProvider, "DemodNBIoTAnalysisBoundary", analysisBoundaryLabels)
            {
                LabelFunc = SoftpanelResources.Methods.NAnalysisBoundary,
                Modifier = new ValueModifier<ParamValue>((pv) =>
                {
                    // The cast requires Data.Parent to implement ISaveRecallable, or it throws.
                    // Visibility depends on the license check, given whether the parent name
                    // contains "TDD". Read-only under the same NPRACH condition that switches
                    // units above.
                    pv.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(((ISaveRecallable)Data.Parent).Name.Contains("TDD"));
                    pv.IsReadOnly = (LteLinkType)_direction.Value == LteLinkType.NBIoT && (LteBWType)_activeCcBw.Value == LteBWType.MHz_1_4 && (bool)nPrachActive.Value;
                }, _direction, _activeCcBw, nPrachActive),
            };
            AddValue(analysisBoundary);

            // Action entry with a two-line capture-time diagram label.
            ActionValue flowDiag = new ActionValue("CaptureTime");
            flowDiag.LabelFunc = SoftpanelResources.Methods.CaptureTimeDiagram2Lines;
            AddValue(flowDiag);
        }



        /// <summary>
        /// Derived classes decide whether a PMCH index is valid.
        /// </summary>
        protected abstract bool IsPmchIndexValid(int index);
        #endregion
    }
}
