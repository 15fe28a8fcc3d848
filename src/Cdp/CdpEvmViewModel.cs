/*
 * Demod error trace view model that runs Initialize on construction. Because it implements
 * ICdpWindow, the X-scale panel can read its WindowNameSuffix when it is selected.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    internal sealed class CdpEvmViewModel : DemodErrorTraceViewModel, ICdpWindow
    {
        internal CdpEvmViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            Initialize();
        }
    }
}
