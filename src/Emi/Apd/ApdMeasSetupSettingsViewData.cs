/*
 * Builds the value set for the APD measurement-setup settings panel: a preset action taken from
 * the measurement data, a numeric measurement time using time units, and a measurement-control
 * choice backed by the MeasControl enum.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Apd;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi.Apd
{
    public class ApdMeasSetupSettingsViewData : ViewData
    {
        public ApdMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            AddValue(MeasSetupUtils.GetPresetValue(Data, "Measurement Preset Immediate Action"));
            AddNumericValue("Meas Time", UnitTerminations.TimeUnits, SoftpanelResources.Methods.MeasTime);
            AddEnumValue("Meas Control", typeof(MeasControl), SoftpanelResources.Methods.Measure, null, info);
        }
    }
}
