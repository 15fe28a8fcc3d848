/*
 * Builds the top-level Meas Setup hardkey panel for analog demodulation by adding its child panels
 * in a fixed order: Settings, Filters, Advanced, then Limits when it applies, and Global last. The
 * Settings panel receives the whole view data, because its own constructor casts it and reads the
 * MeasSetup member itself. The other panels receive only viewData.MeasSetup.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    public class MeasSetupMainPanelViewModel : HardkeyPanelViewModelEx
    {
		public MeasSetupMainPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasSetupMainPanelViewModel))
                Initialize();
		}
			
		protected void Initialize()
        {
		    base.Initialize();

            AddChild(new MeasSetupSettingsPanelViewModel(ViewData, this, ViewLocator.CreateChild("Settings"), ServiceContext), true);

            // This cast requires ViewData to be a MeasurementViewData; any other type throws an
            // InvalidCastException here.
            MeasurementViewData viewData = (MeasurementViewData)ViewData;

            AddChild(new MeasSetupFiltersPanelViewModel(viewData.MeasSetup, this, ViewLocator.CreateChild("Filters"), ServiceContext), true);
            AddChild(new MeasSetupAdvancedPanelViewModel(viewData.MeasSetup, this, ViewLocator.CreateChild("Advanced"), ServiceContext), true);

            // GetInterface may return null, and in that case the Limits panel is left out.
            IDemodMeasInfoProvider demodInfoProvider = Measurement.GetInterface<IDemodMeasInfoProvider>();
			// Only the Legacy demodulation type gets a Limits panel. It is built from the limit
			// view data of MeasSetup, which must be an ADemodMeasSetupViewData for that cast to
			// succeed.
			if (demodInfoProvider != null && demodInfoProvider.DemodType == DemodType.Legacy)
            {
                AddChild
                    (new ADemodLimitsPanelViewModel
                         (((ADemodMeasSetupViewData)viewData.MeasSetup).LimitViewData, this, ViewLocator.CreateChild("Limits"), ServiceContext), true);
            }

            // Global is added after the optional Limits panel, so it stays the last child whether
            // or not Limits appears.
            AddChild(new GlobalPanelViewModel(viewData.MeasSetup, this, ViewLocator.CreateChild("Global"), ServiceContext), true);
            Name.GetFunction = () => { return SoftpanelResources.MeasSetup; };
		}
	}
}
