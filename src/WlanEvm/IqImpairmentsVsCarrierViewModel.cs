/*
 * Adds no behavior of its own: the constructor hands all five arguments to WlanVsCarrierViewModel,
 * then calls Initialize, and the class is declared an IEvmWindow.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    internal sealed class IqImpairmentsVsCarrierViewModel : WlanVsCarrierViewModel, IEvmWindow
    {
        internal IqImpairmentsVsCarrierViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            Initialize();
        }
    }
}
