/*
 * Builds the setup panel's values for this measurement: a preset action, an averaging count and an
 * averaging type, each bound to the measurement's data.
 */
using System;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.TxSpur;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public class IfMonMeasSetupSettingsViewData : ViewData
    {
        public IfMonMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // The preset entry comes from MeasSetupUtils and is found by its parameter name in
            // base.Data.
            base.AddValue(MeasSetupUtils.GetPresetValue(base.Data, "Measurement Preset Immediate Action"));
            NumericParamValue number = new NumericParamValue(base.Data, "Average Number");
            // The label text comes from a resource method, not from the parameter name.
            number.LabelFunc = SoftpanelResources.Methods.AverageHoldNumber;
            base.AddValue(number);
            // The choices come from the AverageType enum, and info is passed here as well as to
            // the base constructor.
            base.AddEnumValue("Average Type", typeof(AverageType), SoftpanelResources.Methods.AverageType, null, info);
        }
    }
}
