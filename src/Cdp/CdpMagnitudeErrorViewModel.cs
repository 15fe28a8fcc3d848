/*
 * Magnitude error trace window for code domain power, built entirely on the demodulated error
 * trace base while also identifying itself as an ICdpWindow.
 */
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    internal sealed class CdpMagnitudeErrorViewModel : DemodErrorTraceViewModel, ICdpWindow
    {
        internal CdpMagnitudeErrorViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // The class is sealed, so it calls Initialize directly in its constructor.
            this.Initialize();
        }
    }
}
