/*
 * Supplies the measurement-setup panel view models for the SEM measurement under five standards.
 * Each class builds its tab list from the default list, points the Settings and Reference tabs at
 * the shared SEM panels and inserts a Carrier tab. The WLAN, ZigBee and VMA variants point Meas
 * Standard at their own standard panel, while the TD and C2k variants drop that tab. Each
 * constructor runs Initialize only when the object is exactly its own class, which leaves that
 * call to a derived type otherwise.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;

using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
	#region WlanSem

	// SEM measurement setup hardkey panel
	internal class WlanSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		/// <summary>
		/// The runtime type check skips Initialize for a derived type, so that type can call
		/// Initialize itself after its own constructor body has set up its state.
		/// </summary>
		public WlanSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Serch:ViewModel
			if (GetType() == typeof(WlanSemMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

		}

		protected void Initialize()
		{
			// The base panel setup runs first, and only then is the panel name bound to the
			// measurement-setup resource method.
			base.Initialize();
			Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
		}

		#region Called from base class
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();
			// Global is removed before Carrier is inserted, so index 1 below counts positions in
			// the list without Global.
			TabList.Remove("Global");
			TabList["Settings"] = typeof(SemSettingsPanelViewModel);
			// Index 1 makes Carrier the second entry in the list.
			TabList.Insert(1, "Carrier", typeof(SemCarrierPanelViewModel));
			TabList["Reference"] = typeof(SemReferencePanelViewModel);
			// The Meas Standard tab uses the WLAN standard panel. The ZigBee and VMA panels differ
			// from this one only in this panel and in keeping Global.
			TabList["Meas Standard"] = typeof(WLANMeasStandardPanelViewModel);
		}
		#endregion
	}
	#endregion

	#region ZigBeeSem

	// SEM measurement setup hardkey panel
	internal class ZigBeeSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public ZigBeeSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Serch:ViewModel
			if (GetType() == typeof(ZigBeeSemMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

		}

		protected void Initialize()
		{
			base.Initialize();
			Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
		}

		#region Called from base class
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			// Unlike the WLAN panel, Global stays in the list, so the Carrier insert at index 1
			// counts from the default list unchanged.
			TabList = GetDefaultTabList();
			TabList["Settings"] = typeof(SemSettingsPanelViewModel);
			TabList.Insert(1, "Carrier", typeof(SemCarrierPanelViewModel));
			TabList["Reference"] = typeof(SemReferencePanelViewModel);
			TabList["Meas Standard"] = typeof(ZigBeeMeasStandardPanelViewModel);
		}
		#endregion
	}
	#endregion

	#region VmaSem

	// SEM measurement setup hardkey panel
	internal class VmaSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public VmaSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Serch:ViewModel
			if (GetType() == typeof(VmaSemMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

		}

		protected void Initialize()
		{
			base.Initialize();
			Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
		}

		#region Called from base class
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			// The layout is the same as the ZigBee panel except for the standard panel assigned
			// below.
			TabList = GetDefaultTabList();
			TabList["Settings"] = typeof(SemSettingsPanelViewModel);
			TabList.Insert(1, "Carrier", typeof(SemCarrierPanelViewModel));
			TabList["Reference"] = typeof(SemReferencePanelViewModel);
			TabList["Meas Standard"] = typeof(VmaMeasStdPanelViewModel);
		}
		#endregion
	}
	#endregion

	#region TdSem

	// SEM measurement setup hardkey panel
	internal class TdSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public TdSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Serch:ViewModel
			if (GetType() == typeof(TdSemMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

		}

		protected void Initialize()
		{
			base.Initialize();
			Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
		}

		#region Called from base class
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();
			// Meas Standard is removed first, so the Carrier insert at index 2 is placed in the
			// list without that tab.
			TabList.Remove("Meas Standard");
			TabList["Settings"] = typeof(SemSettingsPanelViewModel);
			// Carrier becomes the third entry here, one place later than in the WLAN, ZigBee and
			// VMA panels.
			TabList.Insert(2, "Carrier", typeof(SemCarrierPanelViewModel));
			TabList["Reference"] = typeof(SemReferencePanelViewModel);
		}
		#endregion
	}
	#endregion

	#region C2kSem

	// SEM measurement setup hardkey panel
	internal class C2kSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public C2kSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Serch:ViewModel
			if (GetType() == typeof(C2kSemMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

		}

		protected void Initialize()
		{
			base.Initialize();
			Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
		}

		#region Called from base class
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();
			// The layout matches the TD panel: there is no standard tab, and Carrier goes in at
			// index 2 after the removal.
			TabList.Remove("Meas Standard");
			TabList["Settings"] = typeof(SemSettingsPanelViewModel);
			TabList.Insert(2, "Carrier", typeof(SemCarrierPanelViewModel));
			TabList["Reference"] = typeof(SemReferencePanelViewModel);
		}
		#endregion
	}
	#endregion
}
