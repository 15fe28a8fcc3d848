/*
 * Builds the view model for a limits settings panel. Initialization sizes the panel from the
 * "LimitDisplay" boolean parameter array. It creates one property view model per limit and
 * registers each as both a named value and a child. It also adds an edit-limit dialog child and a
 * value that maps the "SelectedLimit" parameter to one of the per-limit view models.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa;
using ViewModelBase = Keysight.XFramework.Presentation.ViewModelBase;
using IViewValue = Keysight.XFramework.Common.IViewValue;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof (LimitsPanelView))]
    class LimitsPanelViewModel : SettingsPanelViewModelEx
    {
        public List<IViewModel> LimitPropertiesViewModels { get; private set; }

        public LimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact type is built, so a derived type's virtual
            // Create overrides are not called from the base constructor before its own constructor
            // has run.
            if (GetType() == typeof (LimitsPanelViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            LimitPropertiesViewModels = new List<IViewModel>();

            IBooleanParameterArray limitEnables = Data.SafeGet<IBooleanParameterArray>("LimitDisplay");
            // The array's Size sets the number of property view models; a size of zero leaves the
            // list empty.
            var numDisplayableLimits = limitEnables.Size;

            // Add visible params
            ValueUtils.AddValuesByName(this, ViewData);

            DialogViewModel = CreateEditLimitDialogViewModel(ViewData, ViewLocator, ServiceContext);
            AddChild(DialogViewModel, true);

            // Add properties VMs
            for (var i = 0; i < numDisplayableLimits; i++)
            {
                // Each limit gets the value name "LimitProp i" and a locator child "Limit
                // Properties" plus i, both using the same 0-based index, for example "LimitProp 0"
                // and "Limit Properties0".
                var viewVal = new ViewModelValue("LimitProp " + i);
                AddValue(viewVal);
                var value = CreateLimitPropertyPanelViewModel(ViewData, i);
                ((LocalValue<IViewModel>)viewVal).Value = value;
                LimitPropertiesViewModels.Add(value);
                AddChild(value, true);
            }

            // This is added after the loop because its getter indexes LimitPropertiesViewModels.
            AddSelectedLimit(ViewData);

            Name.GetFunction = () => SoftpanelResources.Limits;
        }

        public LocalBoolValue LimitsVisible { get { return (LocalBoolValue)Values["LimitsVisible"]; } }
        public TransformedParamValue<IViewModel> SelectedLimitEntry { get { return (TransformedParamValue<IViewModel>)Values["SelectedLimitEntry"]; } }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "I'd like to know why that's not a good idea")]
        protected virtual IViewModel CreateLimitPropertyPanelViewModel(IViewDataEx viewData, int i)
        {
            // i is 0-based index per X-Series query, but display is 1 based index per PVM spec
            return new LimitPropertyPanelViewModel(viewData, i, this, ViewLocator.CreateChild("Limit Properties"+i), ServiceContext);
        }

        public IViewModel DialogViewModel { get; set; }

        protected virtual IViewModel CreateEditLimitDialogViewModel(IViewDataEx viewData, Locator viewLocator, ServiceContext serviceContext)
        {
            var viewModel = new EditLimitDialogViewModel(viewData, this, viewLocator.CreateChild("EditLimitDialog"), serviceContext);
            return viewModel;
        }

        private void AddSelectedLimit(IViewDataEx viewData)
        {
            // The setter ignores writes, so this value only reflects the parameter.
            AddValue(new TransformedParamValue<IViewModel>(Data, "SelectedLimitEntry", "SelectedLimit")
            {
                GetFunction = (IParameter param) =>
                {
                    var intParam = param as IIntParameter;
                    // A parameter value of 3 maps to list index 2. Values outside 1 to the list
                    // count fall outside the list.
                    return LimitPropertiesViewModels[intParam.Value - 1]; // Selected limit is 1 based
                },
                SetFunction = (IParameter param, IViewModel value) => { },
            });

        } // end function AddSelectedLimit

    } // end class LimitsPanelViewModel
} // end namespace Xsa.Presentation
