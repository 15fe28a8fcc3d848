using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.ViewData;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.TxBandSpur
{
    /// <summary>
    /// Hardkey panel for TxBandSpur Trace view
    /// </summary>
    public class TxBandSpurTraceDetectorHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="viewData">Source data refrence</param>
        /// <param name="parent">Parent viewmodel</param>
        /// <param name="viewLocator">This object's Locator</param>
        /// <param name="serviceContext">ServiceContext for this view</param>
        public TxBandSpurTraceDetectorHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs for every type, unlike the trace control panel, which checks its own type
            // first.
            Initialize();
        }

        /// <summary>
        /// Initilize this class
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Trace;

            // Child order sets menu order: Trace Control first, then Detector.
            AddChild(new TxBandSpurTraceControlPanelViewModel(
                ViewData, this, ViewLocator.CreateChild("TraceControl"), ServiceContext));
            AddChild(new DetectorPanelViewModel(
                ViewData, 1, this, ViewLocator.CreateChild("Detector"), ServiceContext));
        }
    } // end class TxBandSpurTraceDetectorHardkeyPanelViewModel
}
