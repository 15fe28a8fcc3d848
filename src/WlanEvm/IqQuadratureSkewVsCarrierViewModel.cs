/*
 * Adds no behavior of its own: the constructor passes its five arguments to WlanVsCarrierViewModel
 * and calls Initialize once the base constructor has finished; the class is also an IEvmWindow.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    sealed internal class IqQuadratureSkewVsCarrierViewModel : WlanVsCarrierViewModel, IEvmWindow
    {
        internal IqQuadratureSkewVsCarrierViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            Initialize();
        }
    }
}
