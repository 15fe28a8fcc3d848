/*
 * Builds the Meas Setup settings-panel values for Power vs Time. The constructor first merges in
 * the common MeasSetupSettingsViewData values. It then walks a fixed list of optional settings and
 * adds each one only when the MappedParameter over this view's Data reports that item as existing.
 * This lets one class serve measurement variants that expose different subsets of settings. Each
 * added value gets its resource label and, for numeric ones, the unit terminations it accepts.
 */
namespace Xsa.Presentation.Pvt
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Class which defines the view data used by the settings panel of the Meas Setup
    /// softkey for the Power vs Time measurement.
    /// </summary>
    public class PvtMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PvtMeasSetupViewData"/> class.
        /// </summary>
        /// <param name="meas">The Measurement object being displayed (see <see cref="MeasSetupViewData.Measurement"/>).</param>
        /// <param name="info">The info (see <see cref="MeasSetupViewData.ValuesInfo"/>).</param>
        /// <param name="context">The ServiceContext.</param>
        public PvtMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // The MappedParameter is used only for the ItemExists checks below; each guard tests
            // the same name string that the value then binds to.
            var map = new MappedParameter(this.Data, info);

            // The common Meas Setup values are merged in before any PVT-specific value is added.
            this.Merge(new MeasSetupSettingsViewData(meas, info, context), null, null);

            if (map.ItemExists("Average Type"))
            {
                var avgMode = new EnumParamValue(base.Data, "Average Type", null, info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.AverageTypeLong
                };
                
                this.AddValue(avgMode);
            }

            // Ramp time length, burst time, and the max ramp and transient times below are numeric
            // values that accept time unit terminations.
            if (map.ItemExists("RampTimeLength"))
            {
                var rampTimeLength = new NumericParamValue(base.Data, "RampTimeLength", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.RampTimeLength,
                    Units = UnitTerminations.TimeUnits
                };
    
                this.AddValue(rampTimeLength);
            }

            if (map.ItemExists("BurstTime"))
            {
                var burstTime = new NumericParamValue(base.Data, "BurstTime", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.BurstTime,
                    Units = UnitTerminations.TimeUnits
                };
                
                this.AddValue(burstTime);
            }

            if (map.ItemExists("FailRule"))
            {
                var failRule = new EnumParamValue(base.Data, "FailRule", null, info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.Fail
                };
                this.AddValue(failRule);
            }

            // The component carrier is added through AddEnumValue with the LteAdvComponentCarrier
            // enum type, instead of building an EnumParamValue directly as the other enumerated
            // settings do.
            if (map.ItemExists("Current Component Carrier"))
            {
                this.AddEnumValue(
                    "Current Component Carrier", 
                    typeof(LteAdvComponentCarrier), 
                    SoftpanelResources.Methods.ComponentCarrier);
            }

            if (map.ItemExists("AutoTimingAdjust"))
            {
                // The constructor is given OnOff while InitLabelType is set to YesNo; PVT noise
                // correction below uses the same pairing.
                var autoTimingAdjust = new BooleanParamValue(base.Data, "AutoTimingAdjust", info.KeyMap, BoolLabelType.OnOff)
                {
                    InitLabelType = BoolLabelType.YesNo,
                    LabelFunc = SoftpanelResources.Methods.AutoTimingAdjust
                };

                this.AddValue(autoTimingAdjust);
            }
            
            if (map.ItemExists("OffPowerMeasRule"))
            {
                var rmsPowerState = new EnumParamValue(base.Data, "OffPowerMeasRule", null, info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.Fast70usRMSPowerState
                };
                
                this.AddValue(rmsPowerState);
            }

            // The IF gain value comes ready-built from MeasSetupUtils, and its Auto/Manual switch
            // is added separately under IFGainAuto with AutoManual as its InitLabelType.
            if (map.ItemExists("IFGain"))
            {
                this.AddValue(MeasSetupUtils.GetIFGainValue(this.Data));
            }

            if (map.ItemExists("IFGainAuto"))
            {
                var ifGainAuto = new BooleanParamValue(this.Data, "IFGainAuto", this.ValuesInfo.KeyMap, BoolLabelType.OnOff)
                {
                    InitLabelType = BoolLabelType.AutoManual,
                    LabelFunc = SoftpanelResources.Methods.IfGain
                };

                this.AddValue(ifGainAuto);
            }

            if (map.ItemExists("MaxRampDownTime"))
            {
                var rampDown = new NumericParamValue(base.Data, "MaxRampDownTime", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.MaxRampDownTime,
                    Units = UnitTerminations.TimeUnits
                };
                this.AddValue(rampDown);
            }

            if (map.ItemExists("MaxRampUpTime"))
            {
                var rampUp = new NumericParamValue(base.Data, "MaxRampUpTime", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.MaxRampUpTime,
                    Units = UnitTerminations.TimeUnits
                };
                this.AddValue(rampUp);
            }

            if (map.ItemExists("TransientPeriod"))
            {
                var transientTime = new NumericParamValue(base.Data, "TransientPeriod", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.BTSTransientPeriod,
                    Units = UnitTerminations.TimeUnits
                };
                this.AddValue(transientTime);
            }

            if (map.ItemExists("BtsOffPower"))
            {
                // BTS off power is the only value here with a custom unit, dBm/MHz, while UE off
                // power uses the standard dBm terminations.
                var btsOffPower = new NumericParamValue(base.Data, "BtsOffPower", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.BTSOffPower,
                    Units = new Units("dBm/MHz")
                };
                this.AddValue(btsOffPower);
            }

            if (map.ItemExists("UeOffPower"))
            {
                var ueOffPower = new NumericParamValue(base.Data, "UeOffPower", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.UEOffPower,
                    Units = UnitTerminations.DbmUnits
                };
                this.AddValue(ueOffPower);
            }

            // The four ramp start and end levels are relative levels, so they take dB terminations
            // rather than dBm.
            if (map.ItemExists("UpStartLevel"))
            {
                var upStartLevel = new NumericParamValue(base.Data, "UpStartLevel", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.UpStartLevel,
                    Units = UnitTerminations.DbUnits
                };
                this.AddValue(upStartLevel);
            }
            if (map.ItemExists("UpEndLevel"))
            {
                var upEndLevel = new NumericParamValue(base.Data, "UpEndLevel", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.UpEndLevel,
                    Units = UnitTerminations.DbUnits
                };
                this.AddValue(upEndLevel);
            }

            if (map.ItemExists("DownStartLevel"))
            {
                var downStartLevel = new NumericParamValue(base.Data, "DownStartLevel", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.DownStartLevel,
                    Units = UnitTerminations.DbUnits
                };
                this.AddValue(downStartLevel);
            }

            if (map.ItemExists("DownEndLevel"))
            {
                var downEndLevel = new NumericParamValue(base.Data, "DownEndLevel", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.DownEndLevel,
                    Units = UnitTerminations.DbUnits
                };
                this.AddValue(downEndLevel);
            }

            // Two separate noise settings can appear, each gated on its own key: the boolean
            // PVTNoiseCorrection toggle and the enumerated NoiseCorrections choice.
            if (map.ItemExists("PVTNoiseCorrection"))
            {               
                var noiseCorrection = new BooleanParamValue(this.Data, "PVTNoiseCorrection", this.ValuesInfo.KeyMap, BoolLabelType.OnOff)
                {
                    InitLabelType = BoolLabelType.YesNo,
                    LabelFunc = SoftpanelResources.Methods.NoiseCorrection
                };
                this.AddValue(noiseCorrection);
            }

            if (map.ItemExists("NoiseCorrections"))
            {
                var noiseFloor = new EnumParamValue(base.Data, "NoiseCorrections", null, info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.NoiseFloor
                };
                this.AddValue(noiseFloor);
            }
        }
    }
}
