using System.Collections.Generic;
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cwcdma
{
    /// <summary>
    /// ViewModel for Measurement Setup Hardkey Panel 
    /// </summary>
    //Platform-related Implementation for Measurement Setup. 
    internal class CwcdmaMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CwcdmaMeasSetupHardkeyPanelViewModel" /> class.
        /// </summary>
        /// <param name="viewData">The view data to be used.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locator to be used.</param>
        /// <param name="serviceContext">The service context to be used.</param>
        public CwcdmaMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            this.Initialize();

            // Name is already localized in mainpanel. 
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup; 
        }

        ///<summary>
        ///Configure the name and ViewModel pair of each tab.
        ///</summary>        
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // A new OrderedDictionary replaces any earlier tab list and keeps insertion order, so
            // the tabs appear as added below: Radio first, then Global.
            this.TabList = new OrderedDictionary();
            // Localization. 
            this.TabList["Radio"] = new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio); 
            // Entries have two forms. A HardkeyPanelTabInfo carries a localized title, while a
            // bare view-model type carries none, so code reading TabList must accept both.
            this.TabList["Global"] = typeof(GlobalPanelViewModel);
        }
        #endregion
    }
}
