/*
 * Offers two checks for the 4U configuration: one reads the front-panel keyboard layout from the
 * global service provider, the other reads the hosting-environment setting from a given service
 * context.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
	static class DisplayUtil
	{
		//----------------------
		// Keyboad Type/Version
		//----------------------
		public static bool Is4U()
		{
            // With no front-panel service registered, the check returns false instead of failing.
            var svc = InstrumentServiceProvider.GetService<IFrontPanelService>();
            return (svc != null && svc.KeyboardLayout == "4U");
		}

        public static bool Is4U(ServiceContext serviceContext)
        {
            // A null context counts as not 4U; otherwise only the PhysicalHost setting returns
            // true.
            if (serviceContext == null)
                return false;

            var systemSettings = serviceContext.Get<ISystemSettingsService>();
            var environment = systemSettings.GetSetting("HostingEnviroment", HostingEnviroment.Default);
            return environment == HostingEnviroment.PhysicalHost;
        }
	}
}
