/*
 * Defines the Meas Setup hardkey panels for ACP under several radio standards. Each panel builds
 * its ordered tab list in ConfigureTabs. Five of them start from the default list, drop "Meas
 * Standard", set ACP Settings, Reference and Advanced panels, and insert a Radio tab at position
 * 1. The MSR and NR5G panels build their lists from an empty dictionary. Tab order follows
 * OrderedDictionary insertion order, and assigning an existing key keeps that key's position.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Dsp;

using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    internal class DvAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public DvAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type; derived types skip it. The panel name is
            // set afterwards in either case.
            if (GetType() == typeof(DvAcpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Assigning a key that already exists in an OrderedDictionary replaces its value in
            // place, so Settings, Reference and Advanced keep their default positions. A key the
            // default list lacks is appended at the end. Removing a key that is not present does
            // nothing.
            TabList = GetDefaultTabList();

            // Hide these tabs
            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel);

            // Insert puts Radio at index 1 and shifts the later tabs down. It throws if the list
            // already holds a "Radio" key.
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            TabList["Reference"] = typeof(AcpReferencePanelViewModel);

            // Advanced is given a tab info object rather than a bare type, so it carries its own
            // title.
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }


    /// <summary>
    /// Uses the same tab layout as the DV panel, including the WCDMA standard panel for the Radio
    /// tab.
    /// </summary>
    internal class DcatvAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public DcatvAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(DcatvAcpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // Hide these tabs
            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel);

            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            TabList["Reference"] = typeof(AcpReferencePanelViewModel);

            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }


    /// <summary>
    /// Uses the same tab layout as the DV panel, including the WCDMA standard panel for the Radio
    /// tab.
    /// </summary>
    internal class OnexEvAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public OnexEvAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(OnexEvAcpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // Hide these tabs
            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel);

            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            TabList["Reference"] = typeof(AcpReferencePanelViewModel);

            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }


    /// <summary>
    /// Uses the same tab layout as the DV panel, including the WCDMA standard panel for the Radio
    /// tab.
    /// </summary>
    internal class C2kAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public C2kAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(C2kAcpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // Hide these tabs
            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel);

            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            TabList["Reference"] = typeof(AcpReferencePanelViewModel);

            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }


    /// <summary>
    /// Uses the same tab layout as the DV panel, including the WCDMA standard panel for the Radio
    /// tab.
    /// </summary>
    internal class TdAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public TdAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TdAcpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // Hide these tabs
            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel);

            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            TabList["Reference"] = typeof(AcpReferencePanelViewModel);

            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }


    internal class MsrAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public MsrAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MsrAcpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Starts from an empty list rather than the defaults, so the order is Settings,
            // Reference, the shared MSR tabs, Advanced, Global. The shared tabs fall between
            // Reference and Advanced unless they reuse one of those keys.
            TabList = new OrderedDictionary();

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel);
            TabList["Reference"] = typeof(AcpReferencePanelViewModel);

            MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(TabList, true);

            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
            TabList["Global"] = typeof(GlobalPanelViewModel);
        }
    }


    internal sealed class NR5GAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// The class is sealed, so Initialize runs unconditionally. The locator is the parent's
        /// "MeasSetup" child, and the parent must be a Screen or the cast throws.
        /// </summary>
        public NR5GAcpMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, ViewModelBase parent) : base(viewData, parent, parent.ViewLocator.CreateChild("MeasSetup"), ((Screen)parent).ServiceContext)
        {
            Initialize();
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Same layout as the MSR panel without the shared MSR tabs: Settings, Reference,
            // Advanced, Global.
            TabList = new OrderedDictionary();
            TabList["Settings"] = typeof(AcpSettingsPanelViewModel);
            TabList["Reference"] = typeof(AcpReferencePanelViewModel);
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
            TabList["Global"] = typeof(GlobalPanelViewModel);
        }
    }
}
