/*
 * Supplies the page of the component carrier configuration dialog and exposes the carrier table
 * held in its values collection. Initialize adds the view data values to the page, then sets the
 * title to a resource delegate.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    #region Using Directives
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    #endregion // Using Directives

    [View(typeof(ConfigCcDialogPageView))]
    public class ConfigCcDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Read from Values on every access, so it depends on an entry named "ConfigCcTable"; a
        /// null entry gives null, and a value of any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public LocalDataTableEx ConfigCcTable
        {
            get
            {
                return (LocalDataTableEx)Values["ConfigCcTable"];
            }
        }

        #region Constructors

        public ConfigCcDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // Exact-type guard: a subclass must call Initialize itself after its own construction.
            if (GetType() == typeof(ConfigCcDialogPageViewModel))
            {
                Initialize();
            }
        }
        #endregion // Constructors

        #region Member Functions

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            // The short title is taken through a delegate, so the resource method runs each time
            // the name is read.
            Name.GetFunction = new System.Func<string>(SoftpanelResources.Methods.ConfigComponentCarriersShortTitle);
        }
        #endregion
    }
}
