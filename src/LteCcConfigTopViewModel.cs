/*
 * Builds the top-level carrier configuration dialog. Construction runs Initialize once, which adds
 * a carrier-table page and a presets page as children, each under its own locator name, and sets
 * the dialog title. The dialog kind is worked out again each time Kind is read, from the front
 * panel keyboard layout.
 */
using System;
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
	public class LteCcConfigTopViewModel : DialogViewModelEx
	{
        public override DialogKind Kind
        {
            get
            {
                // If the front panel service is missing, the code returns the single-dialog kind
                // instead of failing. Only the "4U" layout selects the Iqproto kind.
                var service = InstrumentServiceProvider.GetService<IFrontPanelService>();
                if (service != null && service.KeyboardLayout == "4U")
                {
                    return DialogKind.Iqproto;
                }
                return DialogKind.Single;
            }
        }

        // Functions

        public LteCcConfigTopViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is skipped while a subclass is being built, because that subclass's own
            // constructor starts the chain. This way the setup runs once per object.
            if (GetType() == typeof(LteCcConfigTopViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            AddChild(new LteCcConfigViewModel(ViewData, this, ViewLocator.CreateChild("CcConfig"), ServiceContext), true);
            AddChild(new LteCcPresetsViewModel(ViewData, this, ViewLocator.CreateChild("CcPresets"), ServiceContext), true);

            Name.GetFunction = () => SoftpanelResources.Configuration;
        }
    }
}
