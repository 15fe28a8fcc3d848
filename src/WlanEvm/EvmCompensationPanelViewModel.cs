using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// EvmCompensationPanelViewModel
    /// </summary>
    [View(typeof(EvmCompensationPanelView))]
    internal class EvmCompensationPanelViewModel : SettingsPanelViewModelEx
    {
        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public EvmCompensationPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type; derived types call it from their own
            // constructor.
            if (GetType() == typeof(EvmCompensationPanelViewModel))
            {
                Initialize();
            }
            // The name is set after Initialize, so it replaces any name set during the base setup.
            Name.GetFunction = () => SoftpanelResources.IqComp1;

            // Every value in the view data is added by name, so this panel shows whatever
            // parameters the view data holds.
            ValueUtils.AddValuesByName(this, viewData);
        }
        #endregion

    }
}
