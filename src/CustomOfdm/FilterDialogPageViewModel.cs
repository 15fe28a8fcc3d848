/*
 * Builds the Filters page of the demodulation dialog. It exposes three boolean values that the
 * view can bind to, and it nests a filter-coefficient editor page. The editor is created once in
 * Initialize and captured by an action value. Running that action switches the dialog to the
 * editor page rather than opening a separate dialog.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(FilterDialogPageView))]
    public class FilterDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Each of these properties looks up Values by its own name. The view data must therefore
        /// supply a LocalBoolValue under exactly that name, or the lookup or cast fails when the
        /// property is read.
        /// </summary>
        public LocalBoolValue ShowRemez => (LocalBoolValue)Values[nameof(ShowRemez)];

        public LocalBoolValue ShowWindowedSinc => (LocalBoolValue)Values[nameof(ShowWindowedSinc)];

        public LocalBoolValue ShowArbitrary => (LocalBoolValue)Values[nameof(ShowArbitrary)];

        public FilterDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FilterDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            // The cast requires the view data to be a DemodSettingsViewData. Any other view data
            // type makes Initialize throw.
            var filterCoeffData = ((DemodSettingsViewData) ViewData).EditFilterCoeffViewData;

            // The editor page reuses the guard-interval and time-gap editor class, fed with the
            // filter-coefficient slice of the view data.
            var editFilterCoeffVm = new EditGuardIntvlAndTimeGapsDialogViewModel(filterCoeffData, this, ViewLocator.CreateChild("FilterCoeffEditor"), ServiceContext);
            var editFilterCoeffVal = new ActionValue("OpenFilterCoeffEditor")
            {
                LabelFunc = SoftpanelResources.Methods.EditFilterCoeff,
                Action = () => SwitchPage(editFilterCoeffVm)
            };
            AddValue(editFilterCoeffVal);

            editFilterCoeffVm.Name.GetFunction = SoftpanelResources.Methods.EditFilterCoeff;
            // The editor is added as a child with true, unlike the Format and Resource Mapping
            // pages that DemodDialogViewModel adds with false.
            AddChild(editFilterCoeffVm, true);

            Name.GetFunction = SoftpanelResources.Methods.Filter;
        }
    }
}
