/*
 * Builds the quick-view dialog page for the measurement setup summary table. Initialize copies
 * every item of the view data's collection into this page's values by name and gives the page a
 * title from the resource catalog.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework;
using Xsa.Presentation.Harmonics;

namespace Xsa.Presentation.Toi
{
    [View(typeof(MeasSetupSummaryTableQuickView))]
    internal class MeasSetupSummaryTableQuickViewModel : DialogPageViewModelEx
    {
        
        // Constructors / Destructors
        public MeasSetupSummaryTableQuickViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact class is constructed. A derived class skips it
            // here and decides itself when to initialize.
            if (GetType() == typeof(MeasSetupSummaryTableQuickViewModel))
            {
                Initialize();
            }
        }

        // Initialize / Uninitialize
        protected void Initialize()
        {
            base.Initialize();
            ((ViewData)ViewData).ViewDataCollection.ForEach(item => ValueUtils.AddValuesByName(this, item));

            // The title is a function, so it is read from the resource catalog each time the name
            // is asked for.
            Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.MeasSetupSummaryTableTitle;
        }
    }
}
