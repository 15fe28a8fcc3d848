/*
 * Adds no behaviour to DemodErrorTraceViewModel. It passes its arguments to the base, marks the
 * type with ICdpWindow and runs Initialize at once, since no subclass can exist to defer it.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.MAC;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    internal sealed class CdpPhaseErrorViewModel : DemodErrorTraceViewModel, ICdpWindow
    {
        internal CdpPhaseErrorViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            Initialize();
        }
    }
}
