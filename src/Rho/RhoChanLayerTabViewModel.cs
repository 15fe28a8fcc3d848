/*
 * Serves as the advanced dialog's channel layer tab page; it adds no values of its own and only
 * sets its name function.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    [View(typeof(RhoChanLayerTabView))]
    internal class RhoChanLayerTabViewModel : DialogPageViewModelEx
    {
        #region Constructors

        public RhoChanLayerTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is skipped while a derived class is being built, which leaves that class
            // to call it.
            if (this.GetType() == typeof(RhoChanLayerTabViewModel))
            {
                this.Initialize();
            }
            Name.GetFunction = SoftpanelResources.Methods.AdvancedChannelLayerSetup;
        }

        #endregion

        #region Methods       

        /// <summary>
        /// Hides the base method and only forwards to it.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

        #endregion
    }
}
