/*
 * Builds the WLAN flavour of the SEM setup softpanel data. It adds a mask state selector and a
 * mask standard selector, and it overrides the measurement standard hook to merge in WLAN standard
 * view data.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC.Sem;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
 
namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Setup view Settings for Sem.
    /// sets the view data for softpanel at startup.
    /// </summary>
    internal class WlanSemMeasSetupViewData : SemMeasSetupViewData
    {
        public WlanSemMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            AddMaskSetup();
        }

        /// <summary>
        /// Masks.
        /// </summary>
        private void AddMaskSetup()
        {
            // Only two mask states get labels: Table shows as Standard and Line shows as Manual.
            var maskState = new Dictionary<object, LabelProvider>
                                {                                    
                                    {LimitState.Table, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Standard}},                                    
                                    {LimitState.Line, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Manual}}
                                };

            var paramEnum = Data.SafeGet<IEnumParameter>("LimitState");
            var value = new EnumParamValue(paramEnum, maskState)
                            {                                
                                LabelFunc = SoftpanelResources.Methods.MaskState,
                            };
            AddValue(value);

            // LimitStandard is added without a label dictionary, unlike LimitState.
            value = new EnumParamValue(Data.SafeGet<IEnumParameter>("LimitStandard"))
            {                
                LabelFunc = SoftpanelResources.Methods.MaskStandard,
            };
            AddValue(value);
        }

        /// <summary>
        /// Overrides the base hook so that the WLAN measurement standard view data is merged into
        /// this setup data.
        /// </summary>
        protected override void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
        {
            Merge(new WlanMeasStandardViewData(meas, info, context));
        }
    }
}
