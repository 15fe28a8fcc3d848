/*
 * Defines the Meas Setup hardkey panel view models for the spurious-emission measurement: one
 * general class and five variants that edit the tab list differently. Each ConfigureTabs skips the
 * base tab setup and starts from GetDefaultTabList. It then points the Settings tab at
 * SpurSettingsPanelViewModel and removes, inserts or replaces tabs by key. Constructors call
 * Initialize only when the object is of that exact class, and Initialize sets the panel title
 * after base initialization.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    internal class SpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public SpurMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator, ServiceContext serviceContext)
            :base(vdata, parent, viewLocator, serviceContext)
        {
            // The exact-type check keeps Initialize from running for derived classes, which must
            // start it from their own constructors.
            if (this.GetType() == typeof(SpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// This Initialize is private, unlike the protected ones in the other classes here, so a
        /// derived class cannot call it.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Only the Settings entry changes; every other default tab is kept as returned by
        /// GetDefaultTabList.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Do not call base implementation, which sets standard tabs        
            TabList = GetDefaultTabList();

            // Handle overrides here            
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
        }
    }

    internal class WcdmaSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public WcdmaSpurMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Keysight.XFramework.Common.Locator locator, ServiceContext serviceContext)
            :base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(WcdmaSpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
        
        /// <summary>
        /// Drops Meas Standard and adds a Radio tab, in that order.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Do not call base implementation, which sets standard tabs        
            TabList = GetDefaultTabList();

            // Handle overrides here
            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
            // Insert(1) counts positions after Meas Standard has been removed, so Radio becomes
            // the second tab of the shortened list. This entry is a HardkeyPanelTabInfo that
            // carries a label function as well as the view model type.
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));
        }
    }

    internal class LteSpurMeasSetupHkPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public LteSpurMeasSetupHkPanelViewModel(IViewDataEx vdata, IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator, ServiceContext serviceContext)
            :base(vdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(LteSpurMeasSetupHkPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Do not call base implementation, which sets standard tabs        
            TabList = GetDefaultTabList();

            // Handle overrides here
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
            // Radio is inserted at index 2 first, so the insert at index 3 places Component
            // Carriers directly after it. For example, tabs [T0, T1, T2] become [T0, T1, Radio,
            // Component Carriers, T2].
            TabList.Insert(2, "Radio", typeof(Xsa.Presentation.LTEA.LteRadioViewModel));
            TabList.Insert(3, "Component Carriers", typeof(Xsa.Presentation.LTEA.LteCcViewModel));
            // Meas Standard is kept but pointed at the LTEA view model rather than removed.
            TabList["Meas Standard"] = typeof(Xsa.Presentation.LTEA.LteMeasStandardViewModel);
        }
    }

    internal class VmaSpurMeasSetupHkPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public VmaSpurMeasSetupHkPanelViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator locator, ServiceContext serviceContext)
            :base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(VmaSpurMeasSetupHkPanelViewModel))
            {
                this.Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Drops the Reference and Global tabs and swaps both the Settings and Meas Standard view
        /// models. The next class follows the same pattern with WLANMeasStandardPanelViewModel.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Do not call base implementation, which sets standard tabs        
            TabList = GetDefaultTabList();

            // Handle overrides here
            TabList.Remove("Reference");
            TabList.Remove("Global");
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
            TabList["Meas Standard"] = typeof(VmaMeasStdPanelViewModel);
        }
    }

    internal class WlanSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public WlanSpurMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator locator, ServiceContext serviceContext)
            :base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(WlanSpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Same edits as the previous class, differing only in the Meas Standard view model type.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Do not call base implementation, which sets standard tabs        
            TabList = GetDefaultTabList();

            // Handle overrides here
            TabList.Remove("Reference");
            TabList.Remove("Global");
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
            TabList["Meas Standard"] = typeof(WLANMeasStandardPanelViewModel);
        }
    }

    internal class TdSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public TdSpurMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(TdSpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Removes Meas Standard and inserts nothing in its place; the only other change is the
        /// Settings view model.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Do not call base implementation, which sets standard tabs        
            TabList = GetDefaultTabList();

            // Handle overrides here
            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
        }
    }
}
