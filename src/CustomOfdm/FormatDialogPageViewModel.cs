/*
 * Builds the Format page of the demodulation dialog. Besides the values the view data supplies by
 * name, it nests two editor pages of the same class: one for guard intervals and one for time
 * gaps. Each editor gets its own slice of DemodSettingsViewData and its own child locator name.
 * Each is reached through an action value that switches this dialog to that page.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(FormatDialogPageView))]
    public class FormatDialogPageViewModel : DialogPageViewModelEx
    {
        public FormatDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FormatDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            // Both slices are read from the same cast, so the view data must be a
            // DemodSettingsViewData or Initialize throws.
            var guardIntvlsData = ((DemodSettingsViewData) ViewData).EditGuardIntvlsViewData;
            var timeGapsData = ((DemodSettingsViewData) ViewData).EditTimeGapsViewData;

            // The two editors are separate instances with distinct locator names,
            // GuardIntvlsEditor and TimeGapsEditor. Each table therefore keeps its own state even
            // though both use one class.
            var editGuardIntvlsVm = new EditGuardIntvlAndTimeGapsDialogViewModel(guardIntvlsData, this, ViewLocator.CreateChild("GuardIntvlsEditor"), ServiceContext);
            var editGuardIntvlsVal = new ActionValue("OpenGuardIntvlsEditor")
            {
                LabelFunc = SoftpanelResources.Methods.EditGuardIntvls,
                Action = () => SwitchPage(editGuardIntvlsVm)
            };
            AddValue(editGuardIntvlsVal);

            // The editor's title is set here because its own Initialize sets no name.
            editGuardIntvlsVm.Name.GetFunction = SoftpanelResources.Methods.EditGuardIntvls;
            AddChild(editGuardIntvlsVm, true);

            // This follows the same steps as the guard-interval editor, in the same order: create
            // the page, add the action that switches to it, set its name, then add it as a child
            // with true.
            var editTimeGapsVm = new EditGuardIntvlAndTimeGapsDialogViewModel(timeGapsData, this, ViewLocator.CreateChild("TimeGapsEditor"), ServiceContext);
            var editTimeGapsVal = new ActionValue("OpenTimeGapsEditor")
            {
                LabelFunc = SoftpanelResources.Methods.EditTimeGaps,
                Action = () => SwitchPage(editTimeGapsVm)
            };
            AddValue(editTimeGapsVal);

            editTimeGapsVm.Name.GetFunction = SoftpanelResources.Methods.EditTimeGaps;
            AddChild(editTimeGapsVm, true);

            Name.GetFunction = SoftpanelResources.Methods.Format;
        }
    }
}
