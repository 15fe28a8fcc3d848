/*
 * Trace hardkey panel that names itself from the resource catalog and holds one trace control
 * panel as its child.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Txp
{
    public class TxPowerTraceDetectorHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public TxPowerTraceDetectorHardkeyPanelViewModel(IMeasurementEx measurement, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(measurement, parent, viewLocator, serviceContext)
        {
            // Unlike the other panels, Initialize runs here for every type, before the child is
            // attached.
            Initialize();
            // The child gets its own locator scope named "TraceControl", under this panel's
            // locator.
            var child = new TxPowerTraceControlPanelViewModel(measurement, this, viewLocator.CreateChild("TraceControl"), serviceContext);
            AddChild(child);
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.Trace;
        }

    }
}
