/*
 * Builds the setup view model for the Cdp measurement. The constructor first fills the shared
 * ValuesInfo with visible label keys, display-name mappings and enum label tables. It then merges
 * the standard and channel-layer view data, which are built from the same meas, info and context.
 * Last, it appends the setting values through the Add helpers. Each helper wraps a parameter
 * looked up in Data and labels it from SoftpanelResources. The SCH suppression value alone watches
 * another parameter, "Radio Device", to decide whether it is shown.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Cdp {
    /// The setup viewmodel of Cdp measurement.
    public class CdpMeasSetupViewData : MeasSetupViewData {
        /// <summary>
        /// Initializes a new instance of the <see cref="CdpMeasSetupViewData"/> class.
        /// </summary>
        /// <param name="meas"> A Cdp measurement to show setup for. </param>
        /// <param name="info"> Provides info about labels and mappings for values. </param>
        public CdpMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context) : base(meas, info, context) {
            // Marks these label keys visible in the shared info. The merged view data below
            // receive this same info object, so these entries must be in place before they are
            // constructed.
            info.VisibleState.Add("LayerLabelForPanel", true);
            info.VisibleState.Add("SymbolAnalysisLabel", true);
            info.VisibleState.Add("SymbolDespreadLabel", true);
            info.VisibleState.Add("LayerLabelForDialog", true);
            info.VisibleState.Add("PreDefinedControlChannelLabel", true);
            info.VisibleState.Add("SymbolEvmCompensationLabel", true);

            // These two keys map to literal display strings rather than NameStrings constants.
            info.KeyMap.Add("SymbolBoundaryBs", "Symbol Boundary BTS");
            info.KeyMap.Add("SymbolBoundaryMs", "Symbol Boundary MS");

            info.KeyMap.Add("ULDpchConfig", NameStrings.ULDpchConfig);
            info.KeyMap.Add("SymbolRate", NameStrings.SymbolRate);
            info.KeyMap.Add("CodeNumber", NameStrings.CodeNumber);
            // ModSchemeTab is the key both for this name mapping and for the modulation enum
            // labels registered further down, so both lookups go through one key.
            info.KeyMap.Add(ModSchemeTab, NameStrings.ModScheme);
            info.KeyMap.Add("IqBranch", NameStrings.IqBranch);
            info.KeyMap.Add("DtxBurstDetect", NameStrings.DtxBurstDetect);
            info.KeyMap.Add("TDpch", NameStrings.TDpch);
            info.KeyMap.Add("TDpchAuto", NameStrings.TDpchAuto);
            info.KeyMap.Add("THsDpcch", NameStrings.THsDpcch);
            info.KeyMap.Add("TxDiversityIqAxisRotationFp", NameStrings.TxDiversityIqAxisRotationFp);
            info.KeyMap.Add("ActiveSetThreshold", NameStrings.ActiveSetThreshold);
            info.KeyMap.Add("ActiveSetThresholdAuto", NameStrings.ActiveSetThresholdAuto);
            info.KeyMap.Add("MultiChannelEstimator", NameStrings.MultiChannelEstimator);
            info.KeyMap.Add("TimingEstimation", NameStrings.TimingEstimation);
            // Maps each TimingEstimationType value to a LabelProvider. LabelFunc is a lambda, so
            // the text is read from SoftpanelResources each time a label is asked for, not once
            // here.
            info.EnumTypeDictionary.Add("TimingEstimation", new Dictionary<object, LabelProvider> {
                {TimingEstimationType.Channel, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.ChannelByChannel } },
                {TimingEstimationType.Global, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.Global } }
            });
            info.KeyMap.Add("PichCodeNumber", NameStrings.PichCodeNumber);
            info.KeyMap.Add("MichCodeNumber", NameStrings.MichCodeNumber);
            info.KeyMap.Add("MichCodeNumberState", NameStrings.MichCodeNumberEnable);
            info.KeyMap.Add("SccpchSyncSymbolRate", "S-CCPCH Sync Symbol Rate");
            info.KeyMap.Add("SccpchSyncCodeNumber", "S-CCPCH Sync Code Number");
            info.KeyMap.Add("FrequencyCompensation", NameStrings.FrequencyCompensation);
            info.KeyMap.Add("PhaseCompensation", NameStrings.PhaseCompensation);
            // Each uplink DPCH configuration carries a ShortLabelFunc beside the full label,
            // giving a compact variant where space is limited. Most other tables set only
            // LabelFunc.
            info.EnumTypeDictionary.Add("ULDpchConfig", new Dictionary<object, LabelProvider> {
                {UplinkDpchConfigType.Config1_NoEDpch, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Config1NoE_DPCH, ShortLabelFunc = () => SoftpanelResources.Methods.Config1NoE_DPCH_Short}},
                {UplinkDpchConfigType.Config2_With_DPDCH, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Config2W_DPDCH, ShortLabelFunc = () => SoftpanelResources.Methods.Config2W_DPDCH_Short}},
                {UplinkDpchConfigType.Config2_Without_DPDCH, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Config2WO_DPDCH, ShortLabelFunc = () => SoftpanelResources.Methods.Config2WO_DPDCH_Short}},
                {UplinkDpchConfigType.Config3_NoDPDCH, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Config3_NoDPDCH, ShortLabelFunc = () => SoftpanelResources.Methods.Config3_NoDPDCH_Short}}
            });

            // The three fixed schemes take their text from EnumDisplayNames. Auto, which is not a
            // modulation, comes from SoftpanelResources instead.
            info.EnumTypeDictionary.Add(ModSchemeTab, new Dictionary<object, LabelProvider> {
                {DemodModSchemeType.Qpsk, new LabelProvider() {LabelFunc = () => EnumDisplayNames.ModulationQPSK}},
                {DemodModSchemeType.Qam16, new LabelProvider() {LabelFunc = () => EnumDisplayNames.Modulation16QAM}},
                {DemodModSchemeType.Qam64, new LabelProvider() {LabelFunc = () => EnumDisplayNames.Modulation64QAM}},
                {DemodModSchemeType.Auto, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Auto}}
            });
            // Gives one label to each of the eight IQ axis rotation values, covering 0, ±45, ±90,
            // ±135 and +180 degrees.
            info.EnumTypeDictionary.Add("TxDiversityIqAxisRotationFp", new Dictionary<object, LabelProvider> {
                {IqAxisRotationType.ZeroDeg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.ZeroDegreeRotation}},
                {IqAxisRotationType.Plus45Deg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Plus45DegreeRotation}},
                {IqAxisRotationType.Plus90Deg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Plus90DegreeRotation}},
                {IqAxisRotationType.Plus135Deg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Plus135DegreeRotation}},
                {IqAxisRotationType.Plus180Deg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Plus180DegreeRotation}},
                {IqAxisRotationType.Minus45Deg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Minus45DegreeRotation}},
                {IqAxisRotationType.Minus90Deg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Minus90DegreeRotation}},
                {IqAxisRotationType.Minus135Deg, new LabelProvider() {LabelFunc = () => SoftpanelResources.Methods.Minus135DegreeRotation}}
            });

            // Merging happens after every info registration above, so the standard and
            // channel-layer views see the completed mappings.
            Merge(new WcdmaMeasStandardViewData(meas, info, context));
            Merge(new WcdmaChannelLayerViewData(meas, info, context));
            // The auto-couple value comes from a shared helper that reads it from Data.
            AddValue(MeasSetupUtils.GetAutoCoupleValue(Data));
            AddImmediateActionValue("Measurement Preset Immediate Action", () => SoftpanelResources.Methods.MeasPreset);
            // Each call below appends to the same value collection in turn, so their sequence is
            // the order in which the values are added.
            AddLabels();
            AddChipRate();
            AddRrcFilter();
            AddSpectrum();
            AddSchSuppress();
            AddMeq();
            AddIFGain();
            AddMeasType();
            AddCaptureInterval();
            AddMeasOffset();
            AddMeasInterval();
        }

        private void AddLabels() {
            // LocalLabel entries are headings with only a key and a label function; no measurement
            // parameter backs them.
            var demodLabel = new LocalLabel("DemodLabel") { LabelFunc = () => SoftpanelResources.Methods.Demod };
            AddValue(demodLabel);
            var compensationLabel = new LocalLabel("CompensationLabel") { LabelFunc = () => SoftpanelResources.Methods.Compensation };
            AddValue(compensationLabel);
        }

        private void AddChipRate() {
            // Chip rate is shown in Hz. Its label comes from a method call, ChipRate(), rather
            // than a resource property.
            AddNumericValue(
                NameStrings.ChipRate,
                Keysight.XFramework.Common.Units.Hz,
                () => SoftpanelResources.Methods.ChipRate());
        }

        private void AddRrcFilter() {
            // Adds an on/off switch for the RRC filter, then its alpha as a numeric value with no
            // units.
            AddOnOffValue(
                "RRC Filter",
                () => SoftpanelResources.Methods.RrcFilter);
            AddNumericValue(
                "Filter Alpha",
                Keysight.XFramework.Common.Units.NoUnits,
                () => SoftpanelResources.Methods.RrcFilterAlpha());
        }

        private void AddSpectrum() {
            AddEnumValue(
                NameStrings.Spectrum,
                typeof(SpectrumType),
                () => SoftpanelResources.Methods.Spectrum);
        }

        private void AddSchSuppress() {
            // Built by hand rather than through a helper because it needs a Modifier.
            // InitLabelType takes the default boolean label style.
            var val = new BooleanParamValue(Data, NameStrings.SchSuppression) { InitLabelType = BoolLabelType.Default };
            val.LabelFunc = () => SoftpanelResources.Methods.SchSuppress;
            // The modifier is tied to DeviceSelection and sets IsVisible from IsBase(), so SCH
            // suppression is visible only while the radio device is Base.
            val.Modifier = new ValueModifier<ParamValue>(pv => { pv.IsVisible = IsBase(); }, DeviceSelection);
            AddValue(val);
        }

        private void AddMeq() {
            AddEnumValue(
                "MEqualizer Mode",
                typeof(MEqualizerModeType),
                () => SoftpanelResources.Methods.MEQ);
        }

        /// <summary>
        /// Looked up again through SafeGet on every access, keyed by "Radio Device"; nothing is
        /// cached.
        /// </summary>
        private IEnumParameter<RadioDevice> DeviceSelection => Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");

        private bool IsBase() {
            // True only for RadioDevice.Base; any other device hides the SCH suppression value.
            return DeviceSelection.Value == RadioDevice.Base;
        }

        private void AddIFGain() {
            // The IF gain value comes from a shared helper. The auto/manual toggle is keyed
            // "IFGainAuto".
            AddValue(MeasSetupUtils.GetIFGainValue(Data));
            AddAutoManualValue("IFGainAuto");
        }

        private void AddMeasType() {
            AddEnumValue(
                NameStrings.MeasType,
                typeof(MeasResultsType),
                () => SoftpanelResources.Methods.MeasType);
        }

        private void AddCaptureInterval() {
            // Shows a double parameter as a fixed list of choices. The labels imply the numbers
            // are frames: 1.0 is One Frame and 0.2 is Three Slots, so 0.067 is about one slot. The
            // keys are boxed doubles compared with Equals, so a parameter value must equal a key
            // exactly to get its label. For example, 0.067 matches, but 0.0667 does not.
            Dictionary<object, LabelProvider> dict = new Dictionary<object, LabelProvider>() { 
                {0.067, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.OneSlot} }, 
                {0.2, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.ThreeSlots } }, 
                {1.0, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.OneFrame } }, 
                {2.0, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.TwoFrames } }, 
                {3.0, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.ThreeFrames } }, 
                {4.0, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.FourFrames, ShortLabelFunc = () => SoftpanelResources.Methods.FourFramesShort } }, 
                {8.0, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.EightFrames, ShortLabelFunc = () => SoftpanelResources.Methods.EightFramesShort } }, 
                {16.0, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.SixteenFrames, ShortLabelFunc = () => SoftpanelResources.Methods.SixteenFramesShort } }
            };
            // The parameter is fetched as an IDoubleParameter and wrapped in EnumParamValue with
            // the table above. The result goes straight into _Values instead of through AddValue.
            var param = Data.SafeGet<IDoubleParameter>(NameStrings.CaptureIntervalScpi);
            _Values.Add(new EnumParamValue(param, dict) {
                LabelFunc = () => SoftpanelResources.Methods.CaptureInterval,
            });
        }

        private void AddMeasOffset() {
            // Measurement offset is counted in slots. PromptUnits is set so the slots unit is
            // offered on entry, and SingleUnitConverter makes slots the only unit the value
            // converts with.
            var val = new NumericParamValue(Data, NameStrings.MeasOffset) { LabelFunc = () => SoftpanelResources.Methods.MeasOffset, PromptUnits = true };
            val.Units = new Keysight.XFramework.Common.Units(SoftpanelResources.SlotsUnit);
            val.Converter = new SingleUnitConverter(SoftpanelResources.SlotsUnit, null);
            AddValue(val);
        }

        private void AddMeasInterval() {
            // Set up the same way as the offset: a numeric value in slots with a single-unit
            // converter, so both use the same unit.
            var val = new NumericParamValue(Data, NameStrings.MeasInterval) { LabelFunc = () => SoftpanelResources.Methods.MeasInterval, PromptUnits = true };
            val.Units = new Keysight.XFramework.Common.Units(SoftpanelResources.SlotsUnit);
            val.Converter = new SingleUnitConverter(SoftpanelResources.SlotsUnit, null);
            AddValue(val);
        }
    }
}
