/*
 * Builds the CCDF Trace hardkey panel. It names the panel with the Trace resource and adds one
 * child, the Trace Control settings panel.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class CcdfTraceDetectorHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        #region Constructor

        public CcdfTraceDetectorHardkeyPanelViewModel(IMeasurementEx measurement, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(measurement, parent, viewLocator, serviceContext)
        {
            Initialize();
            // The child gets this panel as its parent and a "TraceControl" locator nested under
            // this panel's locator.
            AddChild(new CcdfTraceControlPanelViewModel(measurement, this, viewLocator.CreateChild("TraceControl"), serviceContext));
        }

        #endregion

        protected new void Initialize()
        {
            base.Initialize();

            this.Name.GetFunction = delegate { return SoftpanelResources.Trace; };
        }
    }
}
