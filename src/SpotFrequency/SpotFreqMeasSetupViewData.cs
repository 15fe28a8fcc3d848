/*
 * Supplies the values shown in the spot frequency Meas Setup panels. It first merges in the shared
 * measurement setup settings, then adds its own group labels and measurement parameters.
 */
namespace Xsa.Presentation.SpotFrequency {
    using Agilent.SA.Measurements.SpotFrequency;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Agilent.SA.InternalSource;

    

        internal class SpotFreqMeasSetupViewData : MeasSetupViewData
        {
            public SpotFreqMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
                : base(meas, info, context)
            {
                // The merge comes first, so the shared settings are already present when the
                // values below are added.
                this.Merge(new MeasSetupSettingsViewData(meas, info, context));
                AddViewValues();
            }

            /// <summary>
            /// Group labels and most values take a label function, so their text is fetched when
            /// shown. The touch-setting text is instead read once, when this object is built.
            /// </summary>
            private void AddViewValues()
            {
                var averagingGroup = new LocalLabel("Averaging")
                {
                    LabelFunc = SoftpanelResources.Methods.Averaging
                };
                
                AddValue(averagingGroup);

                var measSettingsGroup = new LocalLabel("MeasSettings")
                {
                    LabelFunc = SoftpanelResources.Methods.MeasSettings
                };
                AddValue(measSettingsGroup);

                var advancedGroup = new LocalLabel(AdvancedTab)
                {
                    LabelFunc = SoftpanelResources.Methods.Advanced
                };
                AddValue(advancedGroup);

                var touchSettingLabel = new LocalStringValue("TouchSetting");
                touchSettingLabel.Value = SoftpanelResources.Methods.TouchSetting();
                AddValue(touchSettingLabel);

                // Offers only the narrow-band and wideband choices for the measurement type.
                var mt = new EnumParamValue(Data, NameStrings.MeasType, new object[]{MeasType.NarrowBand, MeasType.Wideband })
                {
                    LabelFunc = SoftpanelResources.Methods.MeasType
                };
                AddValue(mt);
                AddNumericValue(NameStrings.SpotOffset, 
                    Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.SpotOffset);
                // The ratio has no unit and is displayed as a percentage with two decimals through
                // the converter.
                AddNumericValue(NameStrings.RbwSpotOffsetRatio, Units.NoUnits, 
                    SoftpanelResources.Methods.RbwSpotOffset1, converter: new PercentConverter("{0:f2}"));
                // Minimum carrier power accepts only dBm as its unit. Unlike the parameters above,
                // it is built directly with a null key map.
                var minCarPow = new NumericParamValue(Data, "MinCarrierPower", null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.MinCarrierLevel,
                    Units = UnitTerminations.DbmOnlyUnits,
                };

                AddValue(minCarPow);
            }
        }
    

}
