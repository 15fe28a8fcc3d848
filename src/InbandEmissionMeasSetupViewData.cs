/*
 * Builds the setup values for the in-band emission measurement. The constructor adds, in a fixed
 * order, the measurement method, the guard delay, IF gain with its auto/manual switch, auto
 * couple, the measurement preset, an optional preset-to-standard action and the limit entries.
 * Most items are added only when their key appears in ValuesInfo.KeyMap or MiscItems, so a
 * measurement exposes just the settings it maps. The 4M, 5M and near-limits-label entries also
 * require a Bluetooth 5 license. The guard delay is tied to the measurement-method parameter and
 * becomes read-only for one method.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public class InbandEmissionMeasSetupViewData : MeasSetupViewData
    {
        #region Constructor
        public InbandEmissionMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            this.AddMeasMethod();
            this.AddGuardDelay();
            // The IF gain, auto couple and preset values are built by MeasSetupUtils from the base
            // data and are added unconditionally, unlike the keyed items around them.
            this.AddValue(MeasSetupUtils.GetIFGainValue(base.Data));
            this.AddAutoManualValue("IFGainAuto");
            this.AddValue(MeasSetupUtils.GetAutoCoupleValue(base.Data));
            this.AddValue(MeasSetupUtils.GetPresetValue(base.Data, "Measurement Preset Immediate Action"));
            this.AddPresetStd();
            this.AddLimit();
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Create Preset to Standards
        /// </summary>
        private void AddPresetStd()
        {
            // Added only when the measurement put a "PresetStd" entry in MiscItems. That entry
            // becomes the button's Action delegate, so it must be an Action or the cast fails; the
            // value is marked not undoable.
            if (this.ValuesInfo.MiscItems.ContainsKey("PresetStd"))
            {
                ActionValue actionValue =
                    new ActionValue("PresetStd")
                    {
                        LabelFunc = SoftpanelResources.Methods.PresetStandard,
                        Action = (Action)this.ValuesInfo.MiscItems["PresetStd"],
                        Undoable = false
                    };
                this.AddValue(actionValue);
            }
        }

        /// <summary>
        /// Add Frequency Limit
        /// </summary>
        private void AddLimit()
        {
            // Each limit is a NumericParamValue bound through KeyMap. The absolute limits use
            // dBm-only units, while the relative limit uses dB.
            if (this.ValuesInfo.KeyMap.ContainsKey("LimitFar"))
            {
                NumericParamValue farLimit = new NumericParamValue(this.Data, "LimitFar", this.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.LimitFar,
                    Units = UnitTerminations.DbmOnlyUnits
                };
                this.AddValue(farLimit);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("LimitNear"))
            {
                // When a 4M limit exists and Bluetooth 5 is licensed, the same LimitNear parameter
                // is labelled as the 2M offset, so it reads as one of the per-offset near limits
                // next to 4M and 5M. Otherwise it keeps the plain near-limit label.
                if (this.ValuesInfo.KeyMap.ContainsKey("LimitNear4M") && BluetoothUtilities.IsLicensed(BluetoothType.Bluetooth5))
                {
                    NumericParamValue nearLimit2M = new NumericParamValue(this.Data, "LimitNear", this.ValuesInfo.KeyMap, true)
                    {
                        LabelFunc = SoftpanelResources.Methods.FreqOffset2M,
                        Units = UnitTerminations.DbmOnlyUnits
                    };
                    this.AddValue(nearLimit2M);
                }
                else
                {
                    NumericParamValue nearLimit = new NumericParamValue(this.Data, "LimitNear", this.ValuesInfo.KeyMap, true)
                    {
                        LabelFunc = SoftpanelResources.Methods.LimitNear,
                        Units = UnitTerminations.DbmOnlyUnits
                    };
                    this.AddValue(nearLimit);
                }
            }

            // The heading label and the 4M and 5M limits each check their own key and the license,
            // so without a Bluetooth 5 license none of them is added.
            if (this.ValuesInfo.KeyMap.ContainsKey("NearLimitsLabel") && BluetoothUtilities.IsLicensed(BluetoothType.Bluetooth5))
            {
                LocalLabelEx nearLimitLabel = new LocalLabelEx("NearLimitsLabel")
                {
                    LabelFunc = SoftpanelResources.Methods.NearLimits
                };
                this.AddValue(nearLimitLabel);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("LimitNear4M") && BluetoothUtilities.IsLicensed(BluetoothType.Bluetooth5))
            {
                NumericParamValue nearLimit4M = new NumericParamValue(this.Data, "LimitNear4M", this.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.FreqOffset4M,
                    Units = UnitTerminations.DbmOnlyUnits
                };
                this.AddValue(nearLimit4M);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("LimitNear5M") && BluetoothUtilities.IsLicensed(BluetoothType.Bluetooth5))
            {
                NumericParamValue nearLimit5M = new NumericParamValue(this.Data, "LimitNear5M", this.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.FreqOffset5M,
                    Units = UnitTerminations.DbmOnlyUnits
                };
                this.AddValue(nearLimit5M);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("LimitRel"))
            {
                NumericParamValue relLimit = new NumericParamValue(this.Data, "LimitRel", this.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.LimitRel,
                    Units = UnitTerminations.DbUnits
                };
                this.AddValue(relLimit);
            }

            // add limit test switch
            if (this.ValuesInfo.KeyMap.ContainsKey("LimitTest"))
            {
                var limitTest = new BooleanParamValue(Data, "LimitTest", ValuesInfo.KeyMap, BoolLabelType.Off)
                {
                    InitLabelType = BoolLabelType.ParamValue,
                    LabelFunc = SoftpanelResources.Methods.LimitTest
                };

                AddValue(limitTest);
            }
        }

        /// <summary>
        /// Add Meas Method.
        /// </summary>
        private void AddMeasMethod()
        {
            // MeasMethodTab is a key name inherited from the base class; the method selector is
            // added only when the measurement maps it.
            if (this.ValuesInfo.KeyMap.ContainsKey(MeasMethodTab))
            {
                var measMethod = new EnumParamValue(this.Data, MeasMethodTab, null, this.ValuesInfo.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.MeasMethod
                };
                this.AddValue(measMethod);
            }
        }
        
        /// <summary>
        /// Add Guard Delay.
        /// </summary>
        private void AddGuardDelay()
        {
            // The method key is required as well, because the read-only rule below reads the
            // measurement-method parameter.
            if (this.ValuesInfo.KeyMap.ContainsKey("GuardDelay") && this.ValuesInfo.KeyMap.ContainsKey(MeasMethodTab))
            {
                IEnumParameter btMeasMethod = this.Data.SafeGet<IEnumParameter>(this.ValuesInfo.KeyMap[MeasMethodTab]);
                NumericParamValue guardDelay = new NumericParamValue(this.Data, "GuardDelay", this.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.GuardDelay,
                    Units = UnitTerminations.TimeUnits
                };
                // The modifier sets IsReadOnly to true only when the method is RespFreqHopping and
                // to false for any other method; btMeasMethod is passed along with it so the
                // modifier is tied to that parameter.
                guardDelay.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = (BluetoothEnums.MeasureMethod)btMeasMethod.Value == BluetoothEnums.MeasureMethod.RespFreqHopping, btMeasMethod);
                this.AddValue(guardDelay);
            }
        }
        #endregion Methods
    }
}
