/*
 * Builds the view model for custom OFDM demodulation settings. The constructor fetches the
 * active-carrier data provider once, then runs five builder methods that register values with the
 * base ViewData: numeric, boolean and enum parameter values, local flags and actions. Every
 * parameter value is bound to that one provider. The list parameters (guard intervals, time gaps
 * and arbitrary filter coefficients) each get an EditListParamViewData child, described through a
 * ValuesInfo keyed by this class's public constants and added to ViewDataCollection. The resource
 * and user mapping builder adds two tables whose rows are built lazily from the allocation counts,
 * plus actions that edit, apply or clear the mappings through ICustomOfdmResourceMappingGetter.
 */
using System;

using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation.CustomOfdm
{
    /// <summary>
    /// All values are bound at construction to the provider the measurement reports as active at
    /// that moment, and nothing in this class rebinds them later.
    /// </summary>
    public class DemodSettingsViewData : ViewData
    {
        /// <summary>
        /// Keys shared by the three list editors' ValuesInfo objects. ListParamKey names the list
        /// parameter in KeyMap. RepeatIndexOrSampRatioKey names the companion parameter in KeyMap
        /// and its label in LabelFuncs. ColumnInfo holds the ListParamColumnInfo in MiscItems.
        /// Because they are public constants, any code reading those maps must use these same
        /// strings.
        /// </summary>
        public const string ListParamKey = "ListParamKey";
        public const string ColumnInfo = "ColumnInfo";
        public const string RepeatIndexOrSampRatioKey = "RepeatIndexOrSampRatioKey";

        /// <summary>
        /// Provider for the active carrier's parameters, read once in the constructor. Every param
        /// value built below is bound to it, so it must be assigned before any Add...ViewValues
        /// method runs.
        /// </summary>
        private IUiDataProvider<IDataDictionary> _activeCcProvider;

        /// <summary>
        /// Child view data for the three list-valued parameters. Each is created inside a builder
        /// method, added to ViewDataCollection there, and exposed read-only through the properties
        /// below; each stays null until its builder has run.
        /// </summary>
        private ViewData _editGuardIntvlsViewData;
        private ViewData _editTimeGapsViewData;
        private ViewData _editFilterCoeffViewData;

        public ViewData EditGuardIntvlsViewData
        {
            get { return _editGuardIntvlsViewData; }
        }

        public ViewData EditTimeGapsViewData
        {
            get { return _editTimeGapsViewData; }
        }

        public ViewData EditFilterCoeffViewData
        {
            get { return _editFilterCoeffViewData; }
        }

        /// <summary>
        /// The provider must be fetched before the builders run. The builders are otherwise
        /// independent, since none reads values added by another. Their call order is the order
        /// their values enter the base collection: format, resource mapping, equalizer and
        /// tracking, filter, advanced.
        /// </summary>
        public DemodSettingsViewData(IMeasurementEx meas, ValuesInfo info,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            _activeCcProvider = meas.GetInterface<IDataProviders>().ActiveCcDataProvider;
            AddFormatViewValues();
            AddResourceMappingViewValues();
            AddEqAndTrackingViewValues();
            AddFilterViewValues();
            AddAdvancedViewValues();
        }


        /// <summary>
        /// Registers the OFDM format settings, then the two list editors for guard intervals and
        /// time gaps.
        /// </summary>
        private void AddFormatViewValues()
        {
            var fftLength = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmFFTLen");
            fftLength.LabelFunc = SoftpanelResources.Methods.FftLength;
            base.AddValue(fftLength);

            var sysSampFreq = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmSysSmpFreq");
            sysSampFreq.LabelFunc = SoftpanelResources.Methods.SystemSampleFreq;
            sysSampFreq.Units = UnitTerminations.FrequencyUnits;
            base.AddValue(sysSampFreq);

            var guardSubcars = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmGuardSubcarsLower");
            guardSubcars.LabelFunc = SoftpanelResources.Methods.GuardLowerSubcarriers;
            base.AddValue(guardSubcars);

            // Reusing guardSubcars does no harm: the lower-subcarrier value was already handed to
            // AddValue, so reassigning the local only starts a second, separate value for the
            // upper count.
            guardSubcars = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmGuardSubcarsUpper");
            guardSubcars.LabelFunc = SoftpanelResources.Methods.GuardUpperSubcarriers;
            base.AddValue(guardSubcars);

            var enableHalfSubcarShift = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmEnableHalfSubcarrierShift", BoolLabelType.Enable);
            enableHalfSubcarShift.LabelFunc = SoftpanelResources.Methods.ULHalfSubcarShift;
            base.AddValue(enableHalfSubcarShift);

            var dftSpread = new BooleanParamValue(
                _activeCcProvider,
                "DemodFlexOfdmDftSpread", BoolLabelType.Enable);
            dftSpread.LabelFunc = SoftpanelResources.Methods.DFT;
            base.AddValue(dftSpread);

            var pulseSig = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmPulseSig", BoolLabelType.Enable);
            pulseSig.LabelFunc = SoftpanelResources.Methods.BurstSignal;
            base.AddValue(pulseSig);

            var wndBeta = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmWndBeta");
            wndBeta.LabelFunc = SoftpanelResources.Methods.TransmitterWindBeta;
            base.AddValue(wndBeta);

            // Guard-interval entries are doubles shown with seven decimals, so 0.125 displays as
            // 0.1250000. ParameterCreateAction is a lambda, so each call yields a new
            // DoubleParameter rather than a shared instance.
            var doubleColumn = new ListParamColumnInfo
            {
                FormatString = "{0:F7}",
                ParameterCreateAction = () => new DoubleParameter(),
            };
            // Tells the list editor which parameter holds the guard-interval list and which holds
            // its repeat index, and supplies the label for the repeat-index field.
            var guardIntrvls = new ValuesInfo();
            guardIntrvls.KeyMap[ListParamKey] = "DemodFlexOfdmGuardIntPerSym";
            guardIntrvls.KeyMap[RepeatIndexOrSampRatioKey] = "DemodFlexOfdmGuardIntRepeatIdx";
            guardIntrvls.MiscItems[ColumnInfo] = doubleColumn;
            guardIntrvls.LabelFuncs[RepeatIndexOrSampRatioKey] = SoftpanelResources.Methods.RepeatIndex;
            _editGuardIntvlsViewData = new EditListParamViewData<double>(
                base.Measurement,
                guardIntrvls,
                ServiceContext
                );
            // Adding to ViewDataCollection nests the editor under this view data; the field alone
            // only makes it reachable through EditGuardIntvlsViewData.
            base.ViewDataCollection.Add(_editGuardIntvlsViewData);

            // Time gaps are integer sample counts, so this column uses IntParameter, samples units
            // and a single-unit converter for samples, instead of the double column used for guard
            // intervals.
            var intColumn = new ListParamColumnInfo
            {
                Units = UnitTerminations.SamplesUnits,
                ParameterCreateAction = () => new IntParameter(),
                Converter = new SingleUnitConverter("samples", null)
            };
            var timeGaps = new ValuesInfo();
            timeGaps.KeyMap[ListParamKey] = "DemodFlexOfdmTimeGaps";
            timeGaps.KeyMap[RepeatIndexOrSampRatioKey] = "DemodFlexOfdmTimeGapsRepeatIdx";
            timeGaps.MiscItems[ColumnInfo] = intColumn;
            timeGaps.LabelFuncs[RepeatIndexOrSampRatioKey] = SoftpanelResources.Methods.RepeatIndex;
            // Same pattern as the guard intervals, but typed int so that list entries match the
            // IntParameter column.
            _editTimeGapsViewData = new EditListParamViewData<int>(
                base.Measurement,
                timeGaps,
                ServiceContext
                );
            base.ViewDataCollection.Add(_editTimeGapsViewData);

        }

        /// <summary>
        /// Registers the equalizer training choices, equalizer modes, the initial-equalizer symbol
        /// count and the tracking switches. Each one is a plain binding with no logic linking it to
        /// the others.
        /// </summary>
        private void AddEqAndTrackingViewValues()
        {
            var useDataSubcarr = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmEqUseData", BoolLabelType.Enable);
            useDataSubcarr.LabelFunc = SoftpanelResources.Methods.EqUseData;
            base.AddValue(useDataSubcarr);

            var useDc = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmEqUseDCPilot", BoolLabelType.Enable);
            useDc.LabelFunc = SoftpanelResources.Methods.EqUseDCPilot;
            base.AddValue(useDc);

            var usePilots = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmEqUsePilot", BoolLabelType.Enable);
            usePilots.LabelFunc = SoftpanelResources.Methods.EqUsePilots;
            base.AddValue(usePilots);

            var usePmbl = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmEqUsePmbl", BoolLabelType.Enable);
            usePmbl.LabelFunc = SoftpanelResources.Methods.EqUsePreamble;
            base.AddValue(usePmbl);

            var eqZfMmse = new EnumParamValue(_activeCcProvider,
                "DemodFlexOfdmEqMode");
            eqZfMmse.LabelFunc = SoftpanelResources.Methods.EqAvgMode;
            base.AddValue(eqZfMmse);

            var avgEQmode = new EnumParamValue(_activeCcProvider,
                "DemodFlexOfdmInitEqModeManual");
            avgEQmode.LabelFunc = SoftpanelResources.Methods.InitEqMode;
            base.AddValue(avgEQmode);

            var avgEQIdx = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmInitEqModeSymbolIndex");
            avgEQIdx.LabelFunc = SoftpanelResources.Methods.InitEqSymbols;
            avgEQIdx.Units = UnitTerminations.SymbolsUnits;
            avgEQIdx.Converter = new NumericConverter(UnitTerminations.SymbolsUnits);
            base.AddValue(avgEQIdx);

            var trkData = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmTrkData", BoolLabelType.Enable);
            trkData.LabelFunc = SoftpanelResources.Methods.IncludeDataSubcarriers;
            base.AddValue(trkData);

            var trkAmpl = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmTrkAmp", BoolLabelType.Enable);
            trkAmpl.LabelFunc = SoftpanelResources.Methods.TrackAmplitude;
            base.AddValue(trkAmpl);

            var trkPhase = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmTrkPhase", BoolLabelType.Enable);
            trkPhase.LabelFunc = SoftpanelResources.Methods.TrackPhase;
            base.AddValue(trkPhase);

            var trkTiming = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmTrkTiming", BoolLabelType.Enable);
            trkTiming.LabelFunc = SoftpanelResources.Methods.TrackTiming;
            base.AddValue(trkTiming);
        }
        
        /// <summary>
        /// Registers the multicarrier filter settings. The three local flags record which filter
        /// type's settings apply. They are created first so the selection's OnChange handler can
        /// capture them, and they have no binding to the provider.
        /// </summary>
        private void AddFilterViewValues()
        {
            var showRemez = new LocalBoolValue("ShowRemez");
            base.AddValue(showRemez);

            var showWindSinc = new LocalBoolValue("ShowWindowedSinc");
            base.AddValue(showWindSinc);

            var showArb = new LocalBoolValue("ShowArbitrary");
            base.AddValue(showArb);

            var filterSelectionValue = new EnumParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltSel");
            filterSelectionValue.LabelFunc = SoftpanelResources.Methods.FilterType;
            // Keeps the three flags mutually exclusive. Arbitrary, WindowedSinc and Remez each set
            // exactly one flag true, and any other selection clears all three. For example,
            // switching from Remez to WindowedSinc sets showRemez false and showWindSinc true in
            // the same run. The flags are only written here, so until this handler first runs they
            // hold the LocalBoolValue starting value.
            filterSelectionValue.OnChange = () =>
            {
                // Value is cast straight to MulticarrierFilterSelection, so the enum parameter's
                // numeric values must line up with that enum's members; an unmatched value falls
                // to default.
                switch ((MulticarrierFilterSelection)filterSelectionValue.Value)
                {
                    case MulticarrierFilterSelection.Arbitrary:
                        showRemez.Value = false;
                        showWindSinc.Value = false;
                        showArb.Value = true;
                        break;

                    case MulticarrierFilterSelection.WindowedSinc:
                        showRemez.Value = false;
                        showWindSinc.Value = true;
                        showArb.Value = false;
                        break;

                    case MulticarrierFilterSelection.Remez:
                        showRemez.Value = true;
                        showWindSinc.Value = false;
                        showArb.Value = false;
                        break;

                    default:
                        showRemez.Value = false;
                        showWindSinc.Value = false;
                        showArb.Value = false;
                        break;
                }
            };
            base.AddValue(filterSelectionValue);

            var remezAtten = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltRemezAtten");
            remezAtten.LabelFunc = SoftpanelResources.Methods.Attenuation;
            remezAtten.Units = UnitTerminations.DbUnits;
            base.AddValue(remezAtten);

            var remezRip = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltRemezRipple");
            remezRip.LabelFunc = SoftpanelResources.Methods.Ripple;
            base.AddValue(remezRip);

            var passBW = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltPassBW");
            passBW.LabelFunc = SoftpanelResources.Methods.PassBandwidth;
            base.AddValue(passBW);

            var transBW = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltTransBW");
            transBW.LabelFunc = SoftpanelResources.Methods.TransitionBandwidth;
            base.AddValue(transBW);

            var wndSincLen = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltWndSincLen");
            wndSincLen.LabelFunc = SoftpanelResources.Methods.Length;
            base.AddValue(wndSincLen);

            // The length value and this switch share the Length label. The switch uses the Auto
            // label type, whereas the other booleans here use Enable.
            var wndSincLenAuto = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltWndSincLenAuto", BoolLabelType.Auto);
            wndSincLenAuto.LabelFunc = SoftpanelResources.Methods.Length;
            base.AddValue(wndSincLenAuto);

            var wndSincWnd = new EnumParamValue(_activeCcProvider,
                "DemodFlexOfdmMulticarrierFiltWndSincWnd");
            wndSincWnd.LabelFunc = SoftpanelResources.Methods.Window;
            base.AddValue(wndSincWnd);

            // Arbitrary filter coefficients are doubles shown with four decimals, so 0.123456
            // displays as 0.1235. The format string governs only how entries are shown.
            var doubleColumn = new ListParamColumnInfo
            {
                ParameterCreateAction = () => new DoubleParameter(),
                FormatString = "{0:F4}",
            };
            // Here the companion parameter is the coefficient sample ratio, labelled SampleRatio.
            // RepeatIndexOrSampRatioKey therefore carries either meaning, depending on the list.
            var filtCoefs = new ValuesInfo();
            filtCoefs.KeyMap[ListParamKey] = "DemodFlexOfdmMulticarrierFiltArbCoefs";
            filtCoefs.KeyMap[RepeatIndexOrSampRatioKey] = "DemodFlexOfdmMulticarrierFiltArbCoefsSmpRatio";
            filtCoefs.MiscItems[ColumnInfo] = doubleColumn;
            filtCoefs.LabelFuncs[RepeatIndexOrSampRatioKey] = SoftpanelResources.Methods.SampleRatio;
            _editFilterCoeffViewData = new EditListParamViewData<double>(
                base.Measurement,
                filtCoefs,
                ServiceContext
                );
            base.ViewDataCollection.Add(_editFilterCoeffViewData);
        }

        /// <summary>
        /// Registers timing, synchronization, clock, EVM and frequency-lock settings. Symbol-unit
        /// values pair UnitTerminations.SymbolsUnits with a single-unit converter for symbols,
        /// while the timing adjustment uses a percent unit built inline.
        /// </summary>
        private void AddAdvancedViewValues()
        {
            var symbolOffset = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmSymTimeAdj");
            symbolOffset.LabelFunc = SoftpanelResources.Methods.SymbolTimingAdjustmentTitle;
            symbolOffset.Units = new Units("%");
            symbolOffset.Converter = new SingleUnitConverter("%", null);
            base.AddValue(symbolOffset);

            var syncMode = new EnumParamValue(_activeCcProvider,
                "DemodFlexOfdmSyncMode");
            syncMode.LabelFunc = SoftpanelResources.Methods.SynchronizationMode;
            base.AddValue(syncMode);

            var syncRegionSel = new EnumParamValue(_activeCcProvider,
                "DemodFlexOfdmSyncRegSel");
            syncRegionSel.LabelFunc = SoftpanelResources.Methods.SyncRegionSelection;
            base.AddValue(syncRegionSel);

            var syncRefInterval = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmSyncRefInterval");
            syncRefInterval.LabelFunc = SoftpanelResources.Methods.SyncRefInterval;
            syncRefInterval.Units = UnitTerminations.SymbolsUnits;
            syncRefInterval.Converter = new SingleUnitConverter("symbols", null);
            base.AddValue(syncRefInterval);

            var syncRefOffset = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmSyncRefOffset");
            syncRefOffset.LabelFunc = SoftpanelResources.Methods.SyncRefOffset;
            syncRefOffset.Units = UnitTerminations.SymbolsUnits;
            syncRefOffset.Converter = new SingleUnitConverter("symbols", null);
            base.AddValue(syncRefOffset);

            var syncSearchInterval = new NumericParamValue(_activeCcProvider,
                    "DemodFlexOfdmSyncSearchInterval");
            syncSearchInterval.LabelFunc = SoftpanelResources.Methods.SyncSearchInterval;
            syncSearchInterval.Units = UnitTerminations.SymbolsUnits;
            syncSearchInterval.Converter = new SingleUnitConverter("symbols", null);
            base.AddValue(syncSearchInterval);

            var cyclicPrefixLength = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmSyncSearchOffset");
            cyclicPrefixLength.LabelFunc = SoftpanelResources.Methods.SyncSearchOffset;
            cyclicPrefixLength.Units = UnitTerminations.SymbolsUnits;
            cyclicPrefixLength.Converter = new SingleUnitConverter("symbols", null);
            base.AddValue(cyclicPrefixLength);

            var clockComp = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmSampleClockCompensated", BoolLabelType.Enable);
            clockComp.LabelFunc = SoftpanelResources.Methods.CompensateSymbolClkErr;
            base.AddValue(clockComp);

            var evmNormOn = new BooleanParamValue(_activeCcProvider,
                    "DemodFlexOfdmEVMNormRef", BoolLabelType.Enable);
            evmNormOn.LabelFunc = SoftpanelResources.Methods.EvmNormByReference;
            base.AddValue(evmNormOn);

            var extendedFLRLock = new BooleanParamValue(_activeCcProvider,
                "DemodFlexOfdmExtendFreqLockRange", BoolLabelType.Enable);
            extendedFLRLock.LabelFunc = SoftpanelResources.Methods.ExtendedFreqLockRange;
            base.AddValue(extendedFLRLock);

            // Bound independently of the enable switch above, so the width is registered whether
            // or not that switch is on.
            var custFLRLock = new NumericParamValue(_activeCcProvider,
                "DemodFlexOfdmExtendFreqLockRangeWidth");
            custFLRLock.LabelFunc = SoftpanelResources.Methods.ExtendedFreqLockRangeWidth;
            custFLRLock.Units = UnitTerminations.SubcarriersUnits;
            custFLRLock.Converter = new SingleUnitConverter("subcarriers", null);
            base.AddValue(custFLRLock);

            var normalize = new BooleanParamValue(_activeCcProvider,
                    "DemodFlexOfdmNormalize", BoolLabelType.Enable);
            normalize.LabelFunc = SoftpanelResources.Methods.NormIQTraces;
            base.AddValue(normalize);
        }


        /// <summary>
        /// Registers the resource and user allocation editors. A visibility flag and two actions
        /// switch between them. Each side has its own selected index, count parameter, add, delete
        /// and clear actions, and table. A single Apply action commits both mappings, and every
        /// mapping edit goes through the getter fetched on the next line.
        /// </summary>
        private void AddResourceMappingViewValues()
        {
            var mappingGetter = Measurement.GetInterface<ICustomOfdmResourceMappingGetter>();

            // Starts false. DefineUsers sets it true and BackToResource sets it false; both reach
            // it through Values by its key rather than through this local.
            var editUserVisible = new LocalBoolValue("EditUserVisible");
            editUserVisible.Value = false;
            AddValue(editUserVisible);

            var defineUserAction = new ActionValue("DefineUsers", null);
            defineUserAction.LabelFunc = SoftpanelResources.Methods.EditUserMapping;
            defineUserAction.Action = () => { Values["EditUserVisible"].Value = true; };
            AddValue(defineUserAction);
            var backToResourceAction = new ActionValue("BackToResource", null);
            backToResourceAction.LabelFunc = SoftpanelResources.Methods.Back;
            backToResourceAction.Action = () => { Values["EditUserVisible"].Value = false; };
            AddValue(backToResourceAction);


            // Index of the selected resource row. DeleteResource removes the row at this index,
            // and the count handler below pulls the index back when rows disappear.
            var selectedIndex = new LocalIntValue("ResourceSelectedIndex");
            base.AddValue(selectedIndex);

            var resourceCount = new NumericParamValue(_activeCcProvider, "DemodFlexOfdmResourceAllocCount");
            // Clamps the selection to the last row once the count is at or below selection+1. With
            // the selection at 4, a count of 3 moves it to 2. A count equal to selection+1
            // rewrites the same value, a count of 0 sets it to -1, and a larger count leaves it
            // alone. The count is re-read through Values by its parameter name rather than through
            // the captured variable.
            resourceCount.OnChange = () =>
            {
                var count = (NumericParamValue)Values["DemodFlexOfdmResourceAllocCount"];
                if (count.Value <= selectedIndex.Value + 1)
                {
                    selectedIndex.Value = (int)count.Value - 1;
                }
            };
            
            base.AddValue(resourceCount);

            var addResourceAction = new ActionValue("AddResource", null);
            addResourceAction.LabelFunc = SoftpanelResources.Methods.AddAllocation;
            addResourceAction.Action = () => mappingGetter.GetResourceMapping().Add();
            // The add action becomes read-only only when the count is above 50, so at exactly 50
            // it is still enabled.
            addResourceAction.Modifier = new ValueModifier<ActionValue>(
                pv => pv.IsReadOnly = resourceCount.Value > 50, resourceCount);
            base.AddValue(addResourceAction);

            var deleteResourceAction = new ActionValue("DeleteResource", null);
            deleteResourceAction.LabelFunc = SoftpanelResources.Methods.DeleteAllocation;
            // Deletes the selected row. The action is read-only when the count is 0, which is also
            // when the count handler has set the index to -1.
            deleteResourceAction.Action = () => mappingGetter.GetResourceMapping().Delete(selectedIndex.Value);
            deleteResourceAction.Modifier = new ValueModifier<ActionValue>(
                pv => pv.IsReadOnly = resourceCount.Value == 0, resourceCount);
            base.AddValue(deleteResourceAction);

            var applyAction = new ActionValue("Apply", null);
            applyAction.LabelFunc = SoftpanelResources.Methods.Apply;
            // Commits the resource mapping first and the user mapping second, so this one action
            // applies both sides whichever editor is showing.
            applyAction.Action = () =>
            {
                mappingGetter.GetResourceMapping().Apply();
                mappingGetter.GetUserMapping().Apply();
            };
            base.AddValue(applyAction);

            var clearAction = new ActionValue("ClearResource", null);
            clearAction.LabelFunc = SoftpanelResources.Methods.Clear;
            clearAction.Action = () =>
                mappingGetter.GetResourceMapping().Clear();

            base.AddValue(clearAction);

            // Row factory handed to MappingViewData: given a row index, it builds a
            // ResourceMappingRow bound to the active-carrier provider.
            Func<int, ResourceMappingRow> createResourceMappingRow = i => new ResourceMappingRow(_activeCcProvider, i);
            // Captured by the table closures below and replaced, not changed in place, when stale.
            // It is null until UpdateResultSource first runs, and the column getters index it
            // directly, so no cell can be read before that.
            MappingViewData<ResourceMappingRow> resourceMappingViewData = null;
            var mappingBuffer = new LocalDataTableEx("ResourceMappingTable")
            {
                RowCountFunction = () => (int)resourceCount.Value,
                UpdateResultSource = () =>
                {
                    // Builds a new MappingViewData when none exists or the current one reports
                    // IsDirty. Otherwise the existing rows are reused, so repeated updates with
                    // nothing changed create no new objects.
                    if (resourceMappingViewData == null || resourceMappingViewData.IsDirty)
                    {
                        resourceMappingViewData = new MappingViewData<ResourceMappingRow>(resourceCount, createResourceMappingRow);
                    }
                },
                Modifier = new ValueModifier<LocalDataTableEx>(
                    table =>
                    {
                        // Resets the table only when view data already exists and is dirty; while
                        // the view data is still null, the table is left untouched. The
                        // replacement view data is created in UpdateResultSource, not here.
                        if (resourceMappingViewData != null && resourceMappingViewData.IsDirty)
                        {
                            table.Reset();
                        }
                    }, resourceCount)
            };
            // The table is registered before its columns are attached; the AddColumn calls below
            // act on this same instance.
            AddValue(mappingBuffer);

            // The index column is 1-based for display: row 0 shows "1" and row 4 shows "5".
            mappingBuffer.AddColumn(
                new TableResultColumn("IndexColumn")
                {
                    LabelFunction = () => "#",
                    GetFunction = i => (i + 1).ToString(),
                });

            // This and the remaining columns hand back per-row view values (enum, plain or
            // numeric, matching the wrapper type) rather than formatted strings as the index
            // column does.
            mappingBuffer.AddColumn(
                new EnumViewValueWrapperColumn("ResourceTypeColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.Type,
                    CellGetter = new SimpleCellGetter<IEnumViewValue> 
                    { 
                        ViewValueGetFunc = i => resourceMappingViewData[i].ResourceType
                    },
                });

            mappingBuffer.AddColumn(
                new ViewValueWrapperColumn("SymbolIndexColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.SymbolIndex,
                    CellGetter = new SimpleCellGetter<IViewValue> 
                    { 
                        ViewValueGetFunc = i => resourceMappingViewData[i].SymbolIndex
                    },
                });

            mappingBuffer.AddColumn(
                new ViewValueWrapperColumn("SubcarrIndexColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.SubcarrierIndex,
                    CellGetter = new SimpleCellGetter<IViewValue> 
                    { 
                        ViewValueGetFunc = i => resourceMappingViewData[i].SubcarrIndex
                    },
                });
            
            mappingBuffer.AddColumn(
                new EnumViewValueWrapperColumn("ModulationColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.Modulation,
                    CellGetter = new SimpleCellGetter<IEnumViewValue> 
                    {
                        ViewValueGetFunc = i => resourceMappingViewData[i].Modulation
                    },
                });

            mappingBuffer.AddColumn(
                new NumericViewValueWrapperColumn("BoostLevelColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.BoostLevel,
                    CellGetter = new SimpleCellGetter<INumericViewValue>
                    {
                        ViewValueGetFunc = i => resourceMappingViewData[i].BoostLevel
                    },
                });
            

            // The user side mirrors the resource side, with its own selected index, a count
            // handler using the same clamping rule, and its own table.
            var userSelectedIndex = new LocalIntValue("UserSelectedIndex");
            base.AddValue(userSelectedIndex);

            var userCount = new NumericParamValue(_activeCcProvider, "DemodFlexOfdmUserAllocCount");
            userCount.OnChange = () =>
            {
                var count = (NumericParamValue)Values["DemodFlexOfdmUserAllocCount"];
                if (count.Value <= userSelectedIndex.Value + 1)
                {
                    userSelectedIndex.Value = (int)count.Value - 1;
                }
            };
            base.AddValue(userCount);

            var addAction = new ActionValue("AddUser", null);
            addAction.LabelFunc = SoftpanelResources.Methods.AddUser;
            addAction.Action = () => mappingGetter.GetUserMapping().Add();
            // Read-only only when the user count is above 7, so adding is still enabled at exactly
            // 7.
            addAction.Modifier = new ValueModifier<ActionValue>(
                pv => pv.IsReadOnly = userCount.Value > 7, userCount);
            base.AddValue(addAction);

            var deleteAction = new ActionValue("DeleteUser", null);
            deleteAction.LabelFunc = SoftpanelResources.Methods.DeleteUser;
            deleteAction.Action = () => mappingGetter.GetUserMapping().Delete(userSelectedIndex.Value);
            deleteAction.Modifier = new ValueModifier<ActionValue>(
                pv => pv.IsReadOnly = userCount.Value == 0, userCount);
            base.AddValue(deleteAction);

            var autoFillAction = new ActionValue("AutoFill", null);
            autoFillAction.LabelFunc = SoftpanelResources.Methods.AutoFill;
            // AutoFill and ClearUser act only on the user mapping, and neither calls Apply.
            autoFillAction.Action = () => mappingGetter.GetUserMapping().AutoFill();
            base.AddValue(autoFillAction);

            var clearUserAction = new ActionValue("ClearUser", null);
            clearUserAction.LabelFunc = SoftpanelResources.Methods.Clear;
            clearUserAction.Action = () => mappingGetter.GetUserMapping().Clear();
            base.AddValue(clearUserAction);

            Func<int, UserMappingRow> createUserMappingRow = i => new UserMappingRow(_activeCcProvider, i);
            MappingViewData<UserMappingRow> userMappingViewData = null;
            // The mappingBuffer local is reused for the user table. The resource table was already
            // passed to AddValue, so reassigning the variable leaves that registration in place.
            // This table captures its own view data and count.
            mappingBuffer = new LocalDataTableEx("UserMappingTable")
            {
                RowCountFunction = () => (int)userCount.Value,
                UpdateResultSource = () =>
                {
                    if (userMappingViewData == null || userMappingViewData.IsDirty)
                    {
                        userMappingViewData = new MappingViewData<UserMappingRow>(userCount, createUserMappingRow);
                    }
                },
                Modifier = new ValueModifier<LocalDataTableEx>(
                    table =>
                    {
                        if (userMappingViewData != null && userMappingViewData.IsDirty)
                        {
                            table.Reset();
                        }
                    }, userCount)
            };
            AddValue(mappingBuffer);

            // Both tables use the same column keys; the columns stay distinct because each set is
            // attached to a different table instance.
            mappingBuffer.AddColumn(
                new TableResultColumn("IndexColumn")
                {
                    LabelFunction = () => "#",
                    GetFunction = i => (i + 1).ToString(),
                });

            // User() is called here rather than passed as a method group like the other labels, so
            // LabelFunction receives the result of that call.
            mappingBuffer.AddColumn(
                new ViewValueWrapperColumn("UserColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.User(),
                    CellGetter = new SimpleCellGetter<IViewValue>
                    {
                        ViewValueGetFunc = i => userMappingViewData[i].User
                    },
                });

            mappingBuffer.AddColumn(
                new ViewValueWrapperColumn("SymbolIndexColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.SymbolIndex,
                    CellGetter = new SimpleCellGetter<IViewValue>
                    {
                        ViewValueGetFunc = i => userMappingViewData[i].SymbolIndex
                    },
                });

            mappingBuffer.AddColumn(
                new ViewValueWrapperColumn("SubcarrIndexColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.SubcarrierIndex,
                    CellGetter = new SimpleCellGetter<IViewValue>
                    {
                        ViewValueGetFunc = i => userMappingViewData[i].SubcarrIndex
                    },
                });     

            mappingBuffer.AddColumn(
                new NumericViewValueWrapperColumn("BoostLevelColumn")
                {
                    LabelFunction = SoftpanelResources.Methods.BoostLevel,
                    CellGetter = new SimpleCellGetter<INumericViewValue> 
                    {
                        ViewValueGetFunc = i => userMappingViewData[i].BoostLevel
                    },
                });      
        }
    }
}
