/*
 * Changes the spur trace view model so the reference level gets no dBm-only unit list. It does
 * this by replacing the unit hook with an override that does nothing.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    public class CaldemexSpurTraceViewModel : SpurTraceViewModel
    {
        public CaldemexSpurTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // The base constructor skips Initialize for this subclass because the runtime type
            // differs, so setup runs here. A further subclass would skip it as well.
            if (GetType() == typeof(CaldemexSpurTraceViewModel))
            {
                Initialize();
            }
        }

        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
            // Do nothing
        }
    }
}
