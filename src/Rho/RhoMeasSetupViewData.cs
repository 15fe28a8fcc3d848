/*
 * Builds the parameter set shown in the Rho measurement setup views. The constructor first records
 * visibility flags and key-to-parameter-name pairs in the shared info object. It then merges the
 * settings, WCDMA standard and channel layer view data built from the same measurement, info and
 * context. Last, it adds one display value per measurement parameter, each with its label, units
 * and converter. Several of these values read the "Radio Device" parameter through IsBase, and
 * their visibility is re-evaluated by modifiers tied to that parameter, so base-station-only and
 * mobile-only rows swap when the device changes.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Rho
{
    public class RhoMeasSetupViewData : MeasSetupViewData
    {
        public RhoMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Marks these label entries as visible in the info object that the merged view data
            // below are also constructed with.
            info.VisibleState.Add("LayerLabelForPanel", true);
            info.VisibleState.Add("SymbolAnalysisLabel", true);
            info.VisibleState.Add("LayerLabelForDialog", true);
            info.VisibleState.Add("PreDefinedControlChannelLabel", true);

            // Pairs each view key with the measurement parameter name it stands for, so
            // "DtxBurstDetect" resolves to the "DTX/Burst Detect" parameter.
            info.KeyMap.Add("SymbolBoundaryBs", "Symbol Boundary BTS");
            info.KeyMap.Add("SymbolBoundaryMs", "Symbol Boundary MS");
            info.KeyMap.Add("DtxBurstDetect", "DTX/Burst Detect");

            info.KeyMap.Add("ActiveSetThreshold", "Active Set Threshold");
            info.KeyMap.Add("ActiveSetThresholdAuto", "Active Set Threshold Auto");

            info.KeyMap.Add("MultiChannelEstimator", "Multi Channel Estimator");

            info.KeyMap.Add("TimingEstimation", "Timing Estimation");

            info.KeyMap.Add("PichCodeNumber", "PICH Code Number");
            info.KeyMap.Add("MichCodeNumber", "MICH Code Number");
            info.KeyMap.Add("MichCodeNumberState", "MICH Code Number State");

            info.KeyMap.Add("SccpchSyncSymbolRate", "S-CCPCH Sync Symbol Rate");
            info.KeyMap.Add("SccpchSyncCodeNumber", "S-CCPCH Sync Code Number");

            // These merges run after the info entries above are added, so the merged view data are
            // constructed from an info object that already holds them.
            Merge(new MeasSetupSettingsViewData(meas, info, context));
            Merge(new WcdmaMeasStandardViewData(meas, info, context));
            Merge(new WcdmaChannelLayerViewData(meas, info, context));

            // The label is built by a lambda at display time, so it reads the resource strings
            // when requested; the value is shown and converted in percent.
            AddValue(new NumericParamValue(Data, "RMS EVM Limit")
            {
                LabelFunc = () => SoftpanelResources.RMSEVM + " (" + SoftpanelResources.Composite + ")",
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
            });
            AddValue(new NumericParamValue(Data, "Peak EVM Limit")
            {
                LabelFunc = () => SoftpanelResources.PeakEVM + " (" + SoftpanelResources.Composite + ")",
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
            });
            // The "\r\n" puts "(Composite)" on a second line under the Rho label.
            AddValue(new NumericParamValue(Data, "Rho (Composite) Limit")
            {
                Units = Units.NoUnits,
                LabelFunc = () => SoftpanelResources.Rho + "\r\n(" + SoftpanelResources.Composite + ")",
            });
            AddValue(new NumericParamValue(Data, "Peak CDE Limit")
            {
                Units = UnitTerminations.DbUnits,
                LabelFunc = () => SoftpanelResources.Peak + " " + SoftpanelResources.CodeDomainError,
            });
            AddValue(new NumericParamValue(Data, "Frequency Error Limit")
            {
                Units = UnitTerminations.FrequencyUnits,
                LabelFunc = SoftpanelResources.Methods.FrequencyError,
            });
            // The modifier reruns its lambda against DeviceSelection, so this row shows only while
            // Radio Device is BTS and hides for any other device.
            AddValue(new NumericParamValue(Data, "CPICH Reference Power")
            {
                Units = UnitTerminations.DbUnits,
                LabelFunc = () => SoftpanelResources.Cpich + " " + SoftpanelResources.Reference,
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = IsBase(), DeviceSelection),
            });
            AddValue(new NumericParamValue(Data, "CPICH Tolerance")
            {
                Units = UnitTerminations.DbUnits,
                LabelFunc = () => SoftpanelResources.Cpich + " " + SoftpanelResources.Tolerance,
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = IsBase(), DeviceSelection),
            });
            //time
            var oneSlot = new Dictionary<object, LabelProvider>
                {
                    {0.067, new LabelProvider {LabelFunc = SoftpanelResources.Methods.OneSlot}},
                    {0.2, new LabelProvider {LabelFunc = SoftpanelResources.Methods.ThreeSlots}},
                    {1d, new LabelProvider {LabelFunc = SoftpanelResources.Methods.OneFrame}},
                };
            // The capture interval is a double parameter, presented below as a choice among the
            // three labelled values.
            var frameCaptureInterval = Data.SafeGet<IDoubleParameter>("Frame Capture Interval");
            // EnumParamValue maps the parameter's value through oneSlot: 0.067 shows as one slot,
            // 0.2 as three slots and 1 as one frame. The key 1d stays a boxed double, because a
            // boxed int 1 would not equal a boxed double in an object-keyed dictionary.
            var interval = new EnumParamValue(frameCaptureInterval, oneSlot)
            {
                LabelFunc = SoftpanelResources.Methods.CaptureInterval,
            };
            AddValue(interval);

            // Meas Offset is shown and converted in slot units.
            AddValue(new NumericParamValue(Data, "Meas Offset")
            {
                Units = new Units(SoftpanelResources.SlotsUnit),
                LabelFunc = SoftpanelResources.Methods.MeasOffset,
                Converter = new SingleUnitConverter(SoftpanelResources.SlotsUnit),
            });
            // This is the inverse of the CPICH rows: it is visible only when Radio Device is not
            // BTS.
            AddValue(new EnumParamValue(Data.SafeGet<IEnumParameter>("Transient Period Exclude"))
            {
                LabelFunc = SoftpanelResources.Methods.TransientPeriod,
                Modifier = new ValueModifier<ParamValue>(value => value.IsVisible = !IsBase(), DeviceSelection),
            });
            AddValue(new NumericParamValue(Data, "Capture Buffer Offset")
            {
                LabelFunc = SoftpanelResources.Methods.CaptureBufferOffset,
                Units = new Units(SoftpanelResources.SlotsUnit),
                Converter = new SingleUnitConverter(SoftpanelResources.SlotsUnit),
            });

            //chip rate
            AddNumericValue("Chip Rate", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.ChipRate);

            //RRC filter Alpha
            AddOnOffValue("RRC Filter", SoftpanelResources.Methods.RrcFilter);
            // Alpha is a plain unitless number.
            AddNumericValue("Alpha", Units.NoUnits, SoftpanelResources.Methods.RrcFilterAlpha);

            //Spectrum inversion
            AddEnumValue("Spectrum Inversion", typeof(SpectrumType), SoftpanelResources.Methods.Spectrum);

            //MEqualizer mode
            AddEnumValue("MEqualizer Mode", typeof(MEqualizerModeType), SoftpanelResources.Methods.MEQ);

            //EVM result I/Q offset limit

            AddBooleanValue("EVM Result I/Q Offset Limit", SoftpanelResources.Methods.EvmResultIQOffset,
                            () => EnumDisplayNames.CommonStandard, () => EnumDisplayNames.CommonExclude);

            // This value is built by hand rather than through AddBooleanValue so that its
            // visibility can be set. Visibility comes from the WCDMA enhanced license check for
            // the base type, and it is set once at construction with no modifier, so it is not
            // re-evaluated later.
            BooleanParamValue iqImbalanceFreqComp = new BooleanParamValue(Data, "IQ Imbalance Freq Comp");
            (iqImbalanceFreqComp).LabelFunc = SoftpanelResources.Methods.IQImbalanceFreqComp;
            iqImbalanceFreqComp.TrueLabelFunc = SoftpanelResources.Methods.On;
            iqImbalanceFreqComp.FalseLabelFunc = SoftpanelResources.Methods.Off;
            (iqImbalanceFreqComp).IsVisible = DemodMeasUtil.WcdmaCommonUtil.CheckWcdmaEnhancedLicense(WCDMAType.Base);
            AddValue(iqImbalanceFreqComp);

            AddBooleanValue("EVM Min by IQ Imbalance", SoftpanelResources.Methods.EvmMinIQImbalance,
                            SoftpanelResources.Methods.On, SoftpanelResources.Methods.Off);
        }

        /// <summary>
        /// Reads the current Radio Device value on every call, so each modifier sees the device
        /// selected at that moment.
        /// </summary>
        private bool IsBase()
        {
            return DeviceSelection.Value == RadioDevice.BTS;
        }

        /// <summary>
        /// Looks up the parameter in Data on each access instead of caching it.
        /// </summary>
        private IEnumParameter<RadioDevice> DeviceSelection
        {
            get { return Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device"); }
        }
    }
}
