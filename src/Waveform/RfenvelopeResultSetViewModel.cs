/*
 * Provides the RF envelope result set as a dual horizontal result view model, adding only an
 * initialization step that calls the base parameterless Initialize.
 */
using Xsa.Presentation.Graph;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    ///     RF Envelope result set view model
    /// </summary>
    public class RfEnvelopeResultSetViewModel : DualHorizontalResultViewModel
    {
        public RfEnvelopeResultSetViewModel(
            IViewDataEx viewData,
            IViewModel  parent,
            Locator     viewLocator,
            ServiceContext serviceContext) : 
                base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact class, which leaves subclasses free to call it
            // after their own constructor setup.
            if (GetType() == typeof(RfEnvelopeResultSetViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
        }
    }
}
