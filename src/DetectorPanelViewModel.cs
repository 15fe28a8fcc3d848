/*
 * Backs the per-trace detector settings panel: after the shared trace base is set up, it fixes the
 * panel title to the detector resource string and loads the panel's values from the view data.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(DetectorPanelView))]
    public class DetectorPanelViewModel : TraceDetectorViewModelBase
    {

        public DetectorPanelViewModel(IViewDataEx viewData, int traceNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, traceNumber, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so a derived type with its own Initialize is
            // not set up twice; values are added after the title in either case.
            if (GetType() == typeof(DetectorPanelViewModel))
            {
                Initialize();
            }
            ValueUtils.AddValuesByName(this, viewData);
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.Detector;
        }

    }
}
