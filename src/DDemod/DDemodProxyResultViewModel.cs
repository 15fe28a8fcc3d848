/*
 * Proxy result view model that exposes ResultIndex with the same data * 100 + format encoding as
 * the metrics base, so it counts among the DDemod results whose indexes the result menu receives.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.DDemod
{
    using Agilent.SA.Measurements.DDemod;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public class DDemodProxyResultViewModel : ProxyResultViewModel, IDDemodResultViewModel
    {

        public int ResultIndex
        {
            get;
            private set;
        }

        public DDemodProxyResultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, TraceDataType traceData, TraceFormatType traceFormat)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.ResultIndex = (int)traceData * 100 + (int)traceFormat;
        }
    }
}
