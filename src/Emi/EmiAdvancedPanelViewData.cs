/*
 * Builds the view data for the EMI advanced panel. After the base constructor runs, it registers
 * the noise floor extension value from MeasSetupUtils, then on/off values for noise corrections
 * and auto-range attenuation protection, then an IDN model enum value, each labeled by a softpanel
 * resource function.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi
{
    internal class EmiAdvancedPanelViewData : ViewData
    {
        public EmiAdvancedPanelViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
          : base(meas, info, serviceContext)
        {
            IViewValue viewValue = MeasSetupUtils.GetNoiseFloorExtensionValue(Data, ValuesInfo);
            AddValue(viewValue);
            AddOnOffValue("NoiseCorrections", new System.Func<string>(SoftpanelResources.Methods.NoiseFloorExt));
            AddOnOffValue(SpecAnNames.AutoRangeAttenProtection, new System.Func<string>(SoftpanelResources.Methods.AutorangeAtten10dBMinimum));
            AddEnumValue(SpecAnNames.IdnModel, typeof(IdnModel), new System.Func<string>(SoftpanelResources.Methods.ModeIDNResponse));
        }
    }
}
