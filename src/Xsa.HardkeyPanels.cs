/*
 * Builds the measurement setup hardkey panel from tab view models plus service tabs. During
 * Initialize, ConfigureTabs receives the view data, and then each non-null entry of TabList
 * becomes a child view model created by reflection with the matching child view data. A service
 * diagnostics tab is then always added. Each tab view model is built by trying a four-argument
 * constructor first and then one that also takes ValuesInfo. Service tabs are navigable only for
 * authorized or factory accounts, and this is checked again on every activation.
 */
using System;
using System.Collections.Specialized;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

using Agilent.SA.IACUI;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class MeasSetupHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// Maps a tab name to null, a HardkeyPanelTabInfo or a Type. Insertion order is kept, so it
        /// decides the order in which tabs are added.
        /// </summary>
        protected OrderedDictionary TabList { get; set; }
        protected MeasSetupViewData ViewData { get; set; }

        private ServiceDiagnosticsPanelViewModel _serviceDiagnositicPVM;
        private ServiceLockFuncAndLoCtrlPanelViewModel _serviceLoFuncAndLoCtrlPVM;

        public MeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Null when the supplied view data is not a MeasSetupViewData.
            ViewData = viewData as MeasSetupViewData;

            // Only the exact type initializes here; a derived panel must call Initialize after its
            // own setup.
            if (this.GetType() == typeof(MeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Hook run inside Initialize before TabList is read; the base version does nothing.
        /// </summary>
        protected virtual void ConfigureTabs(MeasSetupViewData viewData)
        {
        }

        /// <summary>
        /// Shows the three forms an entry can take: null, which AddTabViewModelsFromTabList skips;
        /// a HardkeyPanelTabInfo carrying a type and a name function; or a bare Type, which keeps
        /// the view model's own name. The list is returned, not stored in TabList.
        /// </summary>
        protected virtual OrderedDictionary GetDefaultTabList()
        {
            OrderedDictionary tabList = new OrderedDictionary
            {
                { "Settings",       null },
                { "Reference",      null },
                { "Meas Standard",    new HardkeyPanelTabInfo ( typeof(MeasStandardPanelViewModel),               SoftpanelResources.Methods.MeasStandard )},
                { "Advanced",       new HardkeyPanelTabInfo ( typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle )},
                { "Global",         typeof(GlobalPanelViewModel) },
            };
            return tabList;

        }

        protected void Initialize()
        {
            base.Initialize();

            // Order matters: ConfigureTabs runs before the tab list is read, and the diagnostics
            // tab is added after the configured tabs.
            ConfigureTabs(ViewData);
            AddTabViewModelsFromTabList();
            AddServiceDiagnosticTab();
        }

        /// <summary>
        /// Pairs a tab's view model type with the function that supplies its displayed name.
        /// </summary>
        internal struct HardkeyPanelTabInfo
        {
            internal Type ViewModelType;
            internal Func<string> NameGetFunc;
            internal HardkeyPanelTabInfo(Type vmType, Func<string> func)
            {
                ViewModelType = vmType;
                NameGetFunc = func;
            }
        }

        private void AddTabViewModelsFromTabList()
        {
            // A null TabList adds no tabs.
            if (TabList != null)
            {
                foreach (string tabName in TabList.Keys)
                {
                    if (TabList[tabName] != null)
                    {
                        // Each tab gets the child view data with its own name, or the panel's
                        // whole view data when there is none. For example, "Global" uses
                        // ViewData.GetChild("Global") if present.
                        IViewDataEx childViewData = ViewData.GetChild(tabName) ?? ViewData;
                        if (TabList[tabName] is HardkeyPanelTabInfo)
                        {
                            HardkeyPanelTabInfo tabInfo = (HardkeyPanelTabInfo)TabList[tabName];
                            AddTabViewModel(tabInfo.ViewModelType, tabName, childViewData, tabInfo.NameGetFunc);
                        }
                        else
                        {
                            // Any other non-null entry is treated as a Type, and the view model
                            // keeps the name it sets itself.
                            AddTabViewModel(TabList[tabName] as Type, tabName, childViewData);
                        }
                    }
                }
            }
        }

        private void AddServiceDiagnosticTab()
        {
            _serviceDiagnositicPVM = new ServiceDiagnosticsPanelViewModel(
                Measurement,
                parent: this,
                viewLocator: ViewLocator.CreateChild("ServiceDiagnostic", LocatorTokenFlags.None),
                serviceContext: ServiceContext
                );

            AddChild(_serviceDiagnositicPVM, isIncludedInSoftkeys: true, addToVisualTree: false);

            // Navigability is set right away from the account state and refreshed again in
            // Activated.
            _serviceDiagnositicPVM.Navigable.Value = Account.IsAuthorized || Account.IsFactory;
        }

        /// <summary>
        /// Adds the LO function and control service tab under the same account rule as the
        /// diagnostics tab; Initialize does not call it.
        /// </summary>
        protected void AddLoFuncAndCtrlTab(ValuesInfo info)
        {
            _serviceLoFuncAndLoCtrlPVM = new ServiceLockFuncAndLoCtrlPanelViewModel(
                Measurement,
                info,
                parent: this,
                viewLocator: ViewLocator.CreateChild("ServiceLockFuncAndLoCtrl", LocatorTokenFlags.None),
                serviceContext: ServiceContext);

            AddChild(_serviceLoFuncAndLoCtrlPVM, isIncludedInSoftkeys: true, addToVisualTree: false);
            _serviceLoFuncAndLoCtrlPVM.Navigable.Value = Account.IsAuthorized || Account.IsFactory;
        }

        protected override void Activated(object view)
        {
            // Re-evaluates the service tabs' navigability on every activation, so an account
            // change made since construction takes effect; a service tab that was never created is
            // skipped.
            base.Activated(view);

            if (_serviceDiagnositicPVM != null)
            {
                _serviceDiagnositicPVM.Navigable.Value = Account.IsAuthorized || Account.IsFactory;
            }

            if (_serviceLoFuncAndLoCtrlPVM != null)
            {
                _serviceLoFuncAndLoCtrlPVM.Navigable.Value = Account.IsAuthorized || Account.IsFactory;
            }
        }


        protected void AddTabViewModel(Type type, string name, IViewDataEx viewData = null, Func<string> func = null)
        {
            // Without explicit view data, the child view data named after the tab is used.
            viewData = viewData ?? ViewData.GetChild(name);

            IViewModel vm = CreateViewModel(type, name, viewData, func);
            // A type with neither supported constructor yields null, and then no tab is added.
            if (vm != null)
            {
                AddChild(vm, isIncludedInSoftkeys: true, addToVisualTree: false);
            }
        }

        private IViewModel CreateViewModel(Type type, string name, IViewDataEx viewData, Func<string> nameFunc = null)
        {
            SettingsPanelViewModelEx vm = null;

            try
            {
                // The first attempt uses a constructor taking view data, parent, locator and
                // service context. If no such constructor exists, the MissingMethodException is
                // caught so the second form can be tried. An instance that is not a
                // SettingsPanelViewModelEx also leaves vm null.
                vm = Activator.CreateInstance(type,
                                              new object[]
                                              {
                                                  viewData,                             // IViewDataEx viewData
                                                  this,                                 // IViewModel parent
                                                  ViewLocator.CreateChild(name, LocatorTokenFlags.None),       // Locator viewLocator
                                                  ServiceContext                        // ServiceContext serviceContext
                                              }) as SettingsPanelViewModelEx;
            }
            catch (MissingMethodException)
            {
            }

            if (vm == null)
            {
                try
                {
                    // The fallback uses the same type argument as the first attempt.
                    // It also dereferences viewData.
                    vm = Activator.CreateInstance(type,
                                              new object[]
                                              {
                                                  viewData,                             // IViewDataEx viewData
                                                  viewData.ValuesInfo,                   // ValuesInfo valuesInfo
                                                  this,                                 // IViewModel parent
                                                  ViewLocator.CreateChild(name, LocatorTokenFlags.None),       // Locator viewLocator
                                                  ServiceContext                        // ServiceContext serviceContext
                                              }) as SettingsPanelViewModelEx;
                }
                catch (MissingMethodException)
                {
                }
            }

            // wrapping up
            if ((vm != null) && (nameFunc != null))
            {
                // Only a supplied name function replaces the name the view model set for itself.
                vm.Name.GetFunction = nameFunc;
            }

            return vm;
        }
    }
}
