/*
 * Builds the global settings panel. Initialization adds the values named in the view data and
 * gives the panel its name. Each time the view is activated, the panel sets whether prototype
 * features are visible from the account authorization state, and the view sees the change through
 * property change notification.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(GlobalPanelView))]
    public class GlobalPanelViewModel : SettingsPanelViewModelEx
    {
        public GlobalPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this class, so constructing a
            // derived class skips it here.
            if (GetType() == typeof(GlobalPanelViewModel))
            {
                this.Initialize();
            }
        }

        new protected void Initialize()
        {
            base.Initialize();

            // The name is read through a delegate, so the resource is looked up each time the name
            // is requested.
            this.Name.GetFunction = () => SoftpanelResources.Methods.Global;

            this.AddValuesByName(this.ViewData);

        }

        /// <summary>
        /// Starts true, so prototype features show until the first activation sets the real state.
        /// </summary>
        private bool isPrototype = true;
        /// <summary>
        /// Are the prototype features visible?
        /// </summary>
        public bool IsPrototypeVisible
        {
            get { return this.isPrototype; }
            set
            {
                if (this.isPrototype != value)
                {
                    this.isPrototype = value;
                    this.NotifyOfPropertyChange(() => this.IsPrototypeVisible);
                }
            }
        }

        /// <summary>
        /// Updates the prototype visibility when the view is activated.
        /// </summary>
        /// <param name="view"></param>
        protected override void Activated(object view)
        {
            base.Activated(view);

            IsPrototypeVisible = Agilent.SA.IACUI.Account.IsAuthorized;
        }

    }
}
