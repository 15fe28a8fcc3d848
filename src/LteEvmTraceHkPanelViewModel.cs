/*
 * Hardkey panel for the LTE EVM trace whose only setup, after base initialization, is setting its
 * display name from the Trace resource.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class LteEvmTraceHkPanelViewModel : HardkeyPanelViewModelEx
    {
        public LteEvmTraceHkPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
           : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialization runs only for this exact type; a derived type does its own.
            if (GetType() == typeof(LteEvmTraceHkPanelViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();

            // The name comes from a resource method, so it is read each time the name is
            // requested.
            Name.GetFunction = SoftpanelResources.Methods.Trace;
        }
    }
}
