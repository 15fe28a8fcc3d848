/*
 * Shared base for the per-trace panels, adding the trace number they were built for to the
 * settings panel; the number is set once in the constructor.
 */
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    public class TraceDetectorViewModelBase : SettingsPanelViewModelEx
    {
        public int TraceNumber { get; private set; }

        public TraceDetectorViewModelBase(IViewDataEx viewData, int traceNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            TraceNumber = traceNumber;
        }
    }
}
