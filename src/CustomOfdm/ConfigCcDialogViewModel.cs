/*
 * Builds the component carrier configuration dialog as a container with one page, a
 * ConfigCcDialogPageViewModel that shares this dialog's view data and service context.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    #region Using Directives
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    #endregion // Using Directives

    public class ConfigCcDialogViewModel : DialogViewModelEx
    {
        #region Constructors

        public ConfigCcDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived dialog can initialize itself
            // after its constructor completes.
            if (GetType() == typeof(ConfigCcDialogViewModel))
            {
                Initialize();
            }
        }
        #endregion // Constructors

        #region Member Functions

        protected void Initialize()
        {
            base.Initialize();

            // The page gets the same ViewData object as the dialog, and its locator is a child
            // named "CC Config Table" under this dialog's locator.
            ConfigCcDialogPageViewModel dialogPage = new ConfigCcDialogPageViewModel(ViewData, this,
              ViewLocator.CreateChild("CC Config Table", LocatorTokenFlags.None), ServiceContext);
            this.AddChild(dialogPage, false, false);
        }


        #endregion // Member Functions
    }
}
