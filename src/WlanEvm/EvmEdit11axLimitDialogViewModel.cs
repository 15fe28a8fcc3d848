using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// EvmEdit11axLimitDialogViewModel
    /// </summary>
    [View(typeof(EvmEdit11axLimitDialogView))]
    internal class EvmEdit11axLimitDialogViewModel : DialogPageViewModelEx
    {
        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public EvmEdit11axLimitDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, leaving a derived class to call it itself.
            if (GetType() == typeof(EvmEdit11axLimitDialogViewModel))
            {
                Initialize();
            }
            //set a name
            Name.GetFunction = () => SoftpanelResources.Edit11axRmsEvmLimit;
            //to get labels
            var names = new string[] { "AxNoDcmEvmLimitTable", "AxDcmEvmLimitTable", "AllowedRelativeConstellationErrorDcm", "AllowedRelativeConstellationErrorNoDcm" };
            // Only these four named values are included, which keeps the page to the 11ax limit
            // tables and the allowed relative constellation errors rather than every value in the
            // view data.
            ValueUtils.IncludeValuesByName(this, viewData, names);
        }
        #endregion
    }
}
