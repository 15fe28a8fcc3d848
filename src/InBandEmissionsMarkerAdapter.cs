/*
 * Marker adapter for in-band emissions that adds nothing to MarkerAdapter except always passing
 * true as the second base constructor argument.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class InBandEmissionsMarkerAdapter : MarkerAdapter
    {
        #region constructors
        public InBandEmissionsMarkerAdapter(IViewDataEx viewData)
            : base(viewData, true)
        {
        }
        #endregion
    }
}
