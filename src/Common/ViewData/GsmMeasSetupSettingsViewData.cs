/*
 * Setup view data that binds to the measurement's data dictionary. It always adds the
 * "FreqHoppingOn" on/off value. It adds the IF gain choice, its auto switch and the
 * noise-correction value only when ValuesInfoExcludes does not name them. The IF gain enum maps
 * the parameter's false value to the low-gain label and true to the high-gain label, each with its
 * own note.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Common.ViewData
{
    public class GsmMeasSetupSettingsViewData : Keysight.XFramework.ViewData
    {
        internal const string GraphOnCarrierConfigVisibleState = "GraphOnCarrierConfigVisibleState";

        #region Constructors and Destructors

        public GsmMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            this.Measurement = meas;
            // Data is set before any value is added because each parameter value below is built
            // against it.
            this.Data = this.Measurement.DataDictionary;

            this.AddOnOffValue("FreqHoppingOn", SoftpanelResources.Methods.UlUserPuschFreqHoppingArray);

            
            if (!this.ValuesInfoExcludes("IFGain"))
            {
            // The dictionary keys are the boolean parameter states themselves, so false shows the
            // low-gain label and note and true shows the high-gain ones.
            this.AddValue(new EnumParamValue(this.Data, "IFGain", 
                new Dictionary<object, LabelProvider>()
                { 
                    { false, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.LowGain, LabelNoteFunc = SoftpanelResources.Methods.BestforLargeSignals1 } }, 
                    { true,  new LabelProvider() { LabelFunc = SoftpanelResources.Methods.HighGain, LabelNoteFunc = SoftpanelResources.Methods.BestNoiseLevelSupp } }, 
                }, null) { LabelFunc = SoftpanelResources.Methods.IfGain });
            }
            if (!this.ValuesInfoExcludes("IFGainAuto"))
            {
                this.AddValue(new BooleanParamValue(this.Data, "IFGainAuto", BoolLabelType.OffOn));
            }

            if (!this.ValuesInfoExcludes("NoiseCorrections"))
            {
                // The noise-correction value is built by MeasSetupUtils from the same data and
                // ValuesInfo, not constructed here.
                this.AddValue(MeasSetupUtils.GetNoiseFloorExtensionValue(this.Data, info));
            }
        }        
        #endregion

    }
}
