/*
 * Builds the view data for the Harmonics measurement-setup settings panel. On top of the base
 * settings it registers, by name, a unitless numeric Harmonics value, the range-table on/off
 * switch, two text labels and one string value.
 */
namespace Xsa.Presentation.Harmonics
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    internal class HarmonicsMeasSetupSettingsViewData : MeasSetupSettingsViewData
    {
        public HarmonicsMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddNumericValue("Harmonics", Units.NoUnits, SoftpanelResources.Methods.Harmonics);
            AddOnOffValue("RangeTableState", SoftpanelResources.Methods.RangeTableTitle);

            var averaging = new LocalLabel("Averaging")
            {
                LabelFunc = SoftpanelResources.Methods.Averaging
            };
            AddValue(averaging);

            var globalSet = new LocalLabel("GlobalSettings")
            {
                LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle
            };
            AddValue(globalSet);
            
            // Unlike the two labels above, which hold a label function, this value stores the
            // resource string fetched once, when the constructor runs.
            var touch = new LocalStringValue("TouchSetting")
            {
                Value = SoftpanelResources.Methods.TouchSetting()
            };
            AddValue(touch);

        }
    }
}
