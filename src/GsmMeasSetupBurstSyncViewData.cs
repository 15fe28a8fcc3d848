/*
 * Adds the GSM burst sync measurement-setup values: burst type, training sequence code, burst
 * search threshold and power control level, each group skipped when ValuesInfo excludes its key.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{    
    /// <summary>
    /// Power control level is shown only while the radio device is the internal source.
    /// </summary>
    internal class GsmMeasSetupBurstSyncViewData : ViewData
    {
        public GsmMeasSetupBurstSyncViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Measurement and Data are assigned again from the measurement passed in, before any
            // value is added.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            if (!ValuesInfoExcludes("BurstType"))
                AddBurstTypeViewValue(this);

            if (!ValuesInfoExcludes("TSC"))
            {
                // TSC is paired with an auto-detect boolean; both are skipped together when TSC is
                // excluded.
                AddValue(new NumericParamValue(Data, "TSC") { LabelFunc = SoftpanelResources.Methods.TscWithStandard });
                AddValue(new BooleanParamValue(Data, "TSCStateAutoDet", BoolLabelType.Auto));
            }

            if (!ValuesInfoExcludes("BurstSearchThreshold"))
            {
                // The threshold accepts dB or -dB terminations.
                AddValue(new NumericParamValue(Data, "BurstSearchThreshold") {
                    LabelFunc = SoftpanelResources.Methods.BurstSearchThreshold,
                    Units = Units.ParseWithoutSemantics(new[] { "dB", "-dB" })
                });
            }

            if (!ValuesInfoExcludes("PwrCtrlLvl"))
            {
                var radioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
                AddValue(new NumericParamValue(Data, "PwrCtrlLvl") {
                    LabelFunc = SoftpanelResources.Methods.PowerCtrlLevel,
                    Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = radioDevice.Value == RadioDevice.InternalSource, radioDevice)
                });
                AddValue(new BooleanParamValue(Data, "PwrCtrlLvlStateAutorange", BoolLabelType.AutoRange));
            }
        }

        /// <summary>
        /// A static helper, so another view data can add the same BurstType softkey. It offers
        /// exactly the five listed burst types, in this order, labelled Burst Type.
        /// </summary>
        public static void AddBurstTypeViewValue(ViewData viewData)
        {
            var burstTypes = new List<object> { GsmBurstType.Normal, GsmBurstType.HighSymbolRate, 
                GsmBurstType.Access, GsmBurstType.Extended, GsmBurstType.HsrExtended };
            viewData.AddValue(new EnumParamValue(viewData.Data, "BurstType", burstTypes) { LabelFunc = SoftpanelResources.Methods.BurstType });
        }
    }
}
