/*
 * Amplitude hardkey panel for the custom OFDM measurement: it keeps the inherited amplitude panel
 * setup and overrides the Y scale factory with an empty body.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    internal class CustomOfdmAmptdHardkeyPanelViewModel : AmplitudeHardkeyPanelViewModel
    {
        #region Constructors

        public CustomOfdmAmptdHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // Exact-type guard: a subclass calls Initialize itself once fully constructed.
            if (GetType() == typeof(CustomOfdmAmptdHardkeyPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion // Constructors

        #region Member Functions

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Empty body: a call to this factory creates and adds nothing, so the panel has no
        /// amplitude Y scale view model.
        /// </summary>
        protected override void CreateAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, ServiceContext serviceContext)
        {
        }

        #endregion // Member Functions
    }
}
