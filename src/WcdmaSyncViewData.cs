/*
 * Defines the WCDMA synchronization settings screen as an abstract view data whose subclasses
 * supply four sync-type flags and four label dictionaries. The constructor adds every value in a
 * fixed order, each bound to a key in the measurement's data dictionary. Most values get a
 * modifier whose lambda sets visibility from the "Radio Device" parameter and, for some, a sync
 * type parameter. Those parameters are passed to the modifier alongside the lambda. BTS-only
 * values and MS-only values use opposite tests of IsBase, so for any device only one group is
 * visible.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// WCDMA Synchronization Measurement Screen
    /// </summary>
    public abstract class WcdmaSyncViewData : ViewData
    {
        /// <summary>
        /// Gets a value indicating whether sync type is symbol based.
        /// </summary>
        protected abstract bool IsSymbolBased
        {
            // Read inside visibility lambdas, so the subclass answer is taken each time a modifier
            // runs, not fixed at construction.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether sync type is Ptm-Cpich or Ptm-Antenna2 CPICH.
        /// </summary>
        protected abstract bool IsCpichOrAntenna2Cpich
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether sync type is Ptm-DPCCH or Ptm-EDPCCH
        /// </summary>
        protected abstract bool IsDpcchOrEdpcch
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether sync type is Ptm-PRACH
        /// </summary>
        protected abstract bool IsPrach
        {
            get;
        }
        
        /// <summary>
        /// Gets an enumerable of the sync type for BTS.
        /// </summary>
        protected abstract IDictionary<object, LabelProvider> DemodSyncTypeBsLabelDictionary
        {
            // Read once, in AddSyncTypeBs, while the base constructor runs; its keys become the
            // BTS sync type choices.
            get;
        }

        /// <summary>
        /// Gets an enumerable of the sync type for MS.
        /// </summary>
        protected abstract IDictionary<object, LabelProvider> DemodSyncTypeMsLabelDictionary
        {
            get;
        }

        /// <summary>
        /// Gets an enumerable of the frequency error tolerance.
        /// </summary>
        protected abstract IDictionary<object, LabelProvider> FreqErrorTolLabelDictionary
        {
            get;
        }

        /// <summary>
        /// Gets an enumerable of the scramble code type.
        /// </summary>
        protected abstract IDictionary<object, LabelProvider> ScrambleCodeTypeLabelDictionary
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WcdmaSyncViewData" /> class.
        /// </summary>
        /// <param name="meas">The parent measurement.</param>
        /// <param name="info">The view values info.</param>
        /// <param name="context">The service context.</param>
        protected WcdmaSyncViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            this.Measurement = meas;
            // Every Add helper and the DeviceSelection, SyncTypeBs and SyncTypeMs lookups read
            // this.Data, so it must be assigned before the calls below.
            this.Data = this.Measurement.DataDictionary;

            // The call order is the order in which the values are added to this view.
            this.AddLabels();
            this.AddSyncSymbolRate();
            this.AddSyncCodeNumber();
            this.AddSyncTypeBs();
            this.AddSyncTypeMs();
            this.AddPilotAidedTimingEst();
            this.AddSlotFormat();
            this.AddPreambleSignature();
            this.AddSyncStartSlot();
            this.AddFrequencyErrorToleranceRange();
            this.AddPscrambleCode();
            this.AddScrambleCodeOffset();
            this.AddScrambleCodeType();
            this.AddScrambleCode();
        }
        private void AddSyncSymbolRate()
        {
            var pv = new NumericParamValue(this.Data, "Synchronization Symbol Rate") { LabelFunc = SoftpanelResources.Methods.SymbolRate, Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.SymbolRateTerms), Converter = new SymbolRateConverter() };
            // Visible only when both tests pass: with the device set to MS, IsBase is false and
            // the symbol rate is hidden whatever the BTS sync type says.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = this.IsBase() && this.IsSymbolBased, DeviceSelection, this.SyncTypeBs);
            AddValue(pv);
        }

        private void AddSyncCodeNumber()
        {
            var pv = new NumericParamValue(this.Data, "Synchronization Code Number") { LabelFunc = SoftpanelResources.Methods.CodeNumber, Units = Keysight.XFramework.Common.Units.NoUnits };
            // Uses the same test and the same two parameters as the symbol rate, so the two values
            // show and hide together.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = this.IsBase() && this.IsSymbolBased, DeviceSelection, this.SyncTypeBs);
            AddValue(pv);
        }

        private void AddSyncTypeBs()
        {
            var pv = new EnumParamValue(this.Data, "Sync Type for BTS", DemodSyncTypeBsLabelDictionary) { LabelFunc = SoftpanelResources.Methods.SyncType };
            // Depends only on the device; AddSyncTypeMs uses the negated test, so exactly one sync
            // type selector is visible at a time.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = this.IsBase(), DeviceSelection);
            AddValue(pv);
        }

        private void AddSyncTypeMs()
        {
            var pv = new EnumParamValue(this.Data, "Sync Type for MS", DemodSyncTypeMsLabelDictionary) { LabelFunc = SoftpanelResources.Methods.SyncType };
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = !this.IsBase(), DeviceSelection);
            AddValue(pv);
        }
        private void AddPilotAidedTimingEst()
        {
            var pv = new BooleanParamValue(this.Data, "fineTimingFlag") { InitLabelType = BoolLabelType.OnOff, LabelFunc = SoftpanelResources.Methods.PilotAidedTimingEst };
            // Shown only for BTS with the subclass's CPICH or antenna-2 CPICH sync type.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = this.IsBase() && this.IsCpichOrAntenna2Cpich, DeviceSelection, this.SyncTypeBs);
            AddValue(pv);
        }

        private void AddSlotFormat()
        {
            // No label dictionary is passed here, unlike the other enum values in this class.
            var pv = new EnumParamValue(this.Data, "Slot Format") { LabelFunc = SoftpanelResources.Methods.SlotFormat };
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = !this.IsBase() && this.IsDpcchOrEdpcch, DeviceSelection, this.SyncTypeMs);
            AddValue(pv);
        }

        private void AddPreambleSignature()
        {
            var pv = new NumericParamValue(this.Data, "Preamble Signature") { LabelFunc = SoftpanelResources.Methods.PreambleSignatureLong, Units = Keysight.XFramework.Common.Units.NoUnits };
            // Shown only for a non-BTS device with PRACH sync; the MS sync type parameter is
            // passed to the modifier.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = !this.IsBase() && this.IsPrach, DeviceSelection, this.SyncTypeMs);
            this.AddValue(pv);
            // Companion value under its own key, "Preamble Signature Auto", selecting automatic or
            // manual preamble signature.
            this.AddAutoManualValue("Preamble Signature Auto");
        }

        private void AddSyncStartSlot() 
        {
            var pv = new NumericParamValue(this.Data, "Sync Start Slot") { LabelFunc = SoftpanelResources.Methods.SyncStartSlot, Units = Keysight.XFramework.Common.Units.NoUnits };
            // No modifier is set, so this value's visibility is not tied to the device or sync
            // type.
            AddValue(pv);
            AddOnOffValue("Sync Start Slot State");
        }

        private void AddFrequencyErrorToleranceRange()
        {
            var pv = new EnumParamValue(this.Data, "Frequency Error Tolerance Range", FreqErrorTolLabelDictionary) { LabelFunc = SoftpanelResources.Methods.FreqErrorTolRange };
            // Tolerance range applies only to a non-BTS device; its choices come from the subclass
            // dictionary.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = !this.IsBase(), DeviceSelection);
            AddValue(pv);
        }
        
        private void AddPscrambleCode()
        {
            var pv = new NumericParamValue(this.Data, "Primary Scramble Code") { LabelFunc = SoftpanelResources.Methods.PscrambleCode, Units = Keysight.XFramework.Common.Units.NoUnits };
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = this.IsBase(), DeviceSelection);
            this.AddValue(pv);

            // The auto flag gets no modifier and uses the auto-detect and manual labels for its
            // true and false states.
            var av = new BooleanParamValue(this.Data, "Primary Scramble Code Auto") { TrueLabelFunc = SoftpanelResources.Methods.AutoDetectSingleWord, FalseLabelFunc = SoftpanelResources.Methods.Manual };
            this.AddValue(av);
        }

        private void AddScrambleCodeOffset()
        {
            var pv = new NumericParamValue(this.Data, "Scramble Code Offset") { LabelFunc = SoftpanelResources.Methods.ScrambleCodeOffset, Units = Keysight.XFramework.Common.Units.NoUnits };
            // Together with the primary scramble code and scramble code type, part of the BTS-only
            // group.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = this.IsBase(), DeviceSelection);
            AddValue(pv);
        }

        private void AddScrambleCodeType()
        {
            var pv = new EnumParamValue(this.Data, "Scramble Code Type", ScrambleCodeTypeLabelDictionary) { LabelFunc = SoftpanelResources.Methods.ScrambleCodeType };
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = this.IsBase(), DeviceSelection);
            AddValue(pv);
        }

        private void AddScrambleCode()
        {
            var pv = new NumericParamValue(this.Data, "Scramble Code") { LabelFunc = SoftpanelResources.Methods.ScrambleCode, Units = Keysight.XFramework.Common.Units.NoUnits };
            // The MS scramble code replaces the BTS scramble values; the hex converter sets how
            // the number is shown.
            pv.Modifier = new ValueModifier<ParamValue>(v => v.IsVisible = !this.IsBase(), DeviceSelection);
            pv.Converter = new DoubleToHexConverter();
            AddValue(pv);
        }

        private IEnumParameter<RadioDevice> DeviceSelection
        {
            get
            {
                // Looked up on every access, so each visibility test reads the current "Radio
                // Device" entry.
                return this.Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            }
        }

        private bool IsBase()
        {
            // Only BTS counts as base; any other device value makes the MS-only values visible.
            return this.DeviceSelection.Value == RadioDevice.BTS;
        }
        protected IEnumParameter SyncTypeBs
        {
            get
            {
                // The key must match the one used in AddSyncTypeBs, so modifiers watch the same
                // parameter the selector edits.
                return this.Data.SafeGet<IEnumParameter>("Sync Type for BTS");
            }
        }

        protected IEnumParameter SyncTypeMs
        {
            get
            {
                return this.Data.SafeGet<IEnumParameter>("Sync Type for MS");
            }
        }

        private void AddLabels()
        {
            // Local labels take only a name and a label function, with no data dictionary key
            // behind them.
            var pv = new LocalLabel("SyncSetting") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SyncSetting };
            AddValue(pv);

            pv = new LocalLabel("ScrambleCode") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ScrambleCode };
            AddValue(pv);
        }
    }
}
