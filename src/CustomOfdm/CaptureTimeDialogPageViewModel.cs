/*
 * Supplies the single page of the capture time dialog: it takes its values from the dialog's view
 * data and gets its title from a resource method.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    #region Using Directives
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    #endregion // Using Directives

    [View(typeof(CaptureTimeDialogPageView))]
    public class CaptureTimeDialogPageViewModel : DialogPageViewModelEx
    {
        #region Constructors

        public CaptureTimeDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact class is built, so a subclass can call it
            // itself once its own constructor has finished, and it does not run twice.
            if (GetType() == typeof(CaptureTimeDialogPageViewModel))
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

            // The title is a delegate, not a stored string, so each read of the name calls the
            // resource method again.
            Name.GetFunction = new System.Func<string>(SoftpanelResources.Methods.CaptureTime);
        }
        #endregion
    }
}
