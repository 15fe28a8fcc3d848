/*
 * Builds the capture time dialog as a container whose one child is a
 * CaptureTimeDialogPageViewModel that shares this dialog's view data and service context.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    #region Using Directives
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    #endregion // Using Directives

    public class CaptureTimeDialogViewModel : DialogViewModelEx
    {
        #region Constructors

        public CaptureTimeDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same exact-type guard as the page: a derived dialog is left to call Initialize
            // itself after it is fully constructed.
            if (GetType() == typeof(CaptureTimeDialogViewModel))
            {
                Initialize();
            }
        }
        #endregion // Constructors

        #region Member Functions

        protected void Initialize()
        {
            // Base setup comes first; the page is then built on the same ViewData and added under
            // a child locator named "CaptureTime".
            base.Initialize();

            CaptureTimeDialogPageViewModel dialogPage = new CaptureTimeDialogPageViewModel(ViewData, this,
              ViewLocator.CreateChild("CaptureTime", LocatorTokenFlags.None), ServiceContext);
            this.AddChild(dialogPage, false, false);
        }


        #endregion // Member Functions
    }
}
