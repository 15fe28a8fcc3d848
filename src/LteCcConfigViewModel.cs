/*
 * Defines the component-carrier table page. It gets the measurement trace from the shared base
 * page, then exposes the carrier count, allocation, break point and carrier table values by name.
 * The page is titled with the short component-carrier label.
 */
using Xsa.Presentation;
using Xsa.Presentation.Acp;
using Xsa.Presentation.Ccdf;
using Xsa.Presentation.Chp;
using Xsa.Presentation.MonitorSpectrum;
using Xsa.Presentation.Obw;
using Xsa.Presentation.Pvt;
using Xsa.Presentation.Sem;
using Xsa.Presentation.SpuriousEmission;
using Xsa.Presentation.Waveform;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Model.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(LteCcConfigView))]
    public class LteCcConfigViewModel : LteCcConfigViewModelBase
    {
        // Functions

        public LteCcConfigViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // This uses the same once-only guard as the other pages: only the most derived
            // constructor starts Initialize.
            if (GetType() == typeof(LteCcConfigViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // This runs after base.Initialize, so these table values join whatever trace child the
            // base page has already added.
            ValueUtils.IncludeValuesByName(this, ViewData, "NumComponentCarriers", "CarrierAllocation", "AllocationBreakPoint", "ConfigCCTable");

            Name.GetFunction = SoftpanelResources.Methods.ConfigComponentCarriersShortTitle;
        }
    }
}
