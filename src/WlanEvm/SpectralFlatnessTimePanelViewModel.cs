/*
 * Builds the Time settings panel for spectral flatness. It titles the panel from a resource method
 * and populates it with values taken from the supplied view data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    ///Spectral Flatness Time panel view model
    /// </summary>
    [ViewAttribute(typeof(SpectralFlatnessTimePanelView))]
    internal class SpectralFlatnessTimePanelViewModel :SettingsPanelViewModelEx
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="parent"></param>
        /// <param name="viewLocator"></param>
        /// <param name="serviceContext"></param>
        public SpectralFlatnessTimePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check keeps a derived panel from having this Initialize run from the
            // base constructor.
            if (GetType() == typeof(SpectralFlatnessTimePanelViewModel))
            {
                Initialize();
            }

            // A method group is assigned rather than a string, so the name is fetched each time it
            // is read.
            Name.GetFunction = SoftpanelResources.Methods.Time;
            ValueUtils.AddValuesByName(this, viewData);
        }
    }
}
