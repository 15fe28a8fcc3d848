/*
 * Three measure setup hardkey panel view models differ only in the tabs they offer. Each runs
 * Initialize only when it is the exact runtime type, then sets its title to MeasSetupTitle. The
 * first two build a new OrderedDictionary whose insertion order is the tab order and whose values
 * are panel view model types. The WCDMA variant instead edits the base default list.
 */
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// MeasSetup specific functionality goes here.
    /// </summary>
    internal class MeasSetupHardkeyPanelViewModel : Xsa.Presentation.MeasSetupHardkeyPanelViewModel
    {
         #region Constructor

        public MeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is skipped for subclasses, which are left to call it themselves after
            // their own construction.
            if (this.GetType() == typeof(MeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
        }
        /// <summary>
        /// This hides the base Initialize rather than overriding it.
        /// </summary>
        protected new void Initialize()
        {
             base.Initialize();
        }

        #endregion 

        #region Tab List

        /// <summary>
        /// viewData is not used, and the tabs are always Settings followed by Advanced.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            OrderedDictionary defaultTabList = new OrderedDictionary
            {
                {"Settings", typeof(MeasSetupSettingsPanelViewModel)},
                {"Advanced", typeof(AdvancedSettingsPanelViewModel)}
            };

            TabList = defaultTabList;
        }
        #endregion
    }
    internal class IqaWaveformMeasSetupHardkeyPanelViewModel : Xsa.Presentation.MeasSetupHardkeyPanelViewModel
    {
        #region Constructor

        public IqaWaveformMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(IqaWaveformMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
        }
        protected new void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region Tab List

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // IF Path sits between Settings and Advanced because OrderedDictionary keeps insertion
            // order.
            OrderedDictionary defaultTabList = new OrderedDictionary
            {
                {"Settings", typeof(MeasSetupSettingsPanelViewModel)},
                {"IF Path", typeof(IFPathViewModel)},
                {"Advanced", typeof(AdvancedSettingsPanelViewModel)}
            };

            TabList = defaultTabList;
        }
        #endregion
    }
    internal class WcdmaWaveformMeasSetupHardkeyPanelViewModel : Xsa.Presentation.MeasSetupHardkeyPanelViewModel
    {
        #region Constructor

        public WcdmaWaveformMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(WcdmaWaveformMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
        }
        protected new void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region Tab List

        /// <summary>
        /// Values here mix plain types and HardkeyPanelTabInfo, so the tab list accepts either
        /// form.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();
            // On an OrderedDictionary, removing a key that is absent does nothing.
            TabList.Remove("Meas Standard");
            // On an OrderedDictionary, setting an existing key replaces its value in place, and
            // setting a missing key appends it at the end.
            TabList["Settings"] = typeof(MeasSetupSettingsPanelViewModel);

            // Add this after the Settings (MeasSetup) panel
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            // Set after the Radio insert, so Advanced keeps its position if it exists or is
            // otherwise appended after all other tabs.
            TabList["Advanced"] = typeof(AdvancedSettingsPanelViewModel);
        }
        #endregion
    }
}
