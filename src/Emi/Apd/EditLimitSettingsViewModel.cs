/*
 * Settings sub-page of the limit dialog. After the base setup it adds values by name and takes its
 * title from the EditLimitSettings resource. It then builds its own APD trace view model, exposed
 * directly as Trace rather than wrapped in a value.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    [View(typeof(EditLimitSettingsView))]
    internal class EditLimitSettingsViewModel : DialogPageViewModelEx
    {

        #region Constructor
        public EditLimitSettingsViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(EditLimitSettingsViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);
            this.Name.GetFunction = () => SoftpanelResources.EditLimitSettings;

            ValuesInfo info = ApdViewModel.AddTraceValuesInfo();
            // This trace is an instance separate from the dialog page's trace, created under this
            // page's own child locator with the menu drop-down hidden.
            Trace = new ApdTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("SpectrumResult"), ServiceContext)
            { IsMenuDropDownVisible = false };
            this.AddChild(Trace, true);
        }
        #endregion

        #region Public Properties
        public ApdTraceViewModel Trace { get; private set; }
        #endregion
    }
}
