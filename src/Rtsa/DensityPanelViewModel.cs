/*
 * Settings panel view model for the density view: it runs the base panel setup and then registers
 * the values found in its view data by name.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Rtsa
{
    using Xsa.Presentation.SweptSA;
    using Xsa.Presentation.Graph;
    using Xsa.Presentation.Common;
    using Keysight.XFramework.Common;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Presentation;

    [View(typeof(DensityPanelView))]
    class DensityPanelViewModel : SettingsPanelViewModelEx
    {
        #region Constructor
        public DensityPanelViewModel(IViewDataEx viewData
                                    , IViewModel parent
                                    , Locator viewLocator
                                    , ServiceContext serviceContext)
                                    : base(viewData
                                         , parent
                                         , viewLocator
                                         , serviceContext)
        {
            // Only an exact DensityPanelViewModel initializes here, so a derived type skips this
            // call and must run Initialize from its own constructor.
            if (GetType() == typeof(DensityPanelViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            // Values are added after the base setup has run, and are taken from ViewData by name.
            ValueUtils.AddValuesByName(this, ViewData);
        }
        #endregion
    }
}
