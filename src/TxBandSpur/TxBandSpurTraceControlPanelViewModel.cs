using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.ViewData;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.TxBandSpur
{
    /// <summary>
    /// Control panel for TxBandSpur Trace view
    /// </summary>
    [View(typeof(TxBandSpurTraceControlPanelView))]
    public class TxBandSpurTraceControlPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="viewData">Source data refrence</param>
        /// <param name="parent">Parent viewmodel</param>
        /// <param name="viewLocator">This object's Locator</param>
        /// <param name="serviceContext">ServiceContext for this view</param>
        public TxBandSpurTraceControlPanelViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs only for this exact type, so a derived class can finish its own construction
            // and call Initialize itself without running it twice.
            if (this.GetType() == typeof(TxBandSpurTraceControlPanelViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initilize this class
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TraceControl;
            // Adds the view-data values whose names match this panel.
            ValueUtils.AddValuesByName(this, ViewData);
        }
    } // end class TxBandSpurTraceControlPanelViewModel
} // end namespace Xsa.Presentation.TxBandSpur
