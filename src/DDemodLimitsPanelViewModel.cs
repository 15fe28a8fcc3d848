/*
 * Builds the DDemod limits settings panel. It adds labels for scalar and trace limits, a
 * scalar-limits dialog opened through an action value, a trace-limits edit dialog, and one
 * trace-limit property panel per element of the LimitDisplay boolean array.
 * SelectedTraceLimitEntry maps the 1-based SelectedLimit parameter to the matching property panel.
 * Activation points the trace limit's test trace at that same parameter. Several members cast the
 * view data to LimitsViewData to reach TraceLimit, so the panel needs that view data type.
 */
using System;
using System.Collections.Generic;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;

using Keysight.SA.Data;

using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(LimitsPanelView))]
    public class LimitsPanelViewModel : SettingsPanelViewModelEx
    {
        public TransformedParamValue<IViewModel> SelectedTraceLimitEntry { get { return (TransformedParamValue<IViewModel>)Values["SelectedTraceLimitEntry"]; } }

        /// <summary>
        /// Filled in index order by the constructor, so position i holds the property panel created
        /// for limit i.
        /// </summary>
        public List<IViewModel> LimitPropertiesViewModels { get; private set; }
        public IViewModel DialogViewModel { get; set; }
        
        public LimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LimitsPanelViewModel))
            {
                Initialize();
            }

            LimitPropertiesViewModels = new List<IViewModel>();

            AddValue(new LocalStringValue("ScalarLimits")
            {
                LabelFunc = SoftpanelResources.Methods.ScalarLimits
            });
            AddValue(new LocalStringValue("TraceLimits")
            {
                LabelFunc = SoftpanelResources.Methods.TraceLimits
            });

            ValueUtils.AddValuesByName(this, viewData);

            AddScalarLimitsDialogViewTable(viewData);            
            
            DialogViewModel = CreateEditTraceLimitsDialogViewModel(ViewData, ViewLocator, ServiceContext);
            AddChild(DialogViewModel, true);          

            // The panel count follows the size of the LimitDisplay array. A size of 6 yields
            // values LimitProp 0 to LimitProp 5, each paired with its panel.
            int limitsCount = Data.SafeGet<IBooleanParameterArray>("LimitDisplay").Size;

            for (int i = 0; i < limitsCount; ++i)
            {
                var limitPropertiesValue = new ViewModelValue("LimitProp " + i);
                AddValue(limitPropertiesValue);

                var limitPropertiesViewModel = CreateTraceLimitPropertyPanelViewModel(ViewData, i);
                limitPropertiesValue.Value = limitPropertiesViewModel;
                LimitPropertiesViewModels.Add(limitPropertiesViewModel);
                AddChild(limitPropertiesViewModel, true);
            }

            // Added after the loop because its getter indexes into LimitPropertiesViewModels.
            AddSelectedTraceLimit(ViewData);
        }

        protected override void Activated(object view)
        {
            // Passes SelectedLimit to the trace limit before base activation, so the test trace
            // follows the limit the user selects.
            IIntParameter selectedLimitParam = Data.SafeGet<IIntParameter>("SelectedLimit");
            ((LimitsViewData)ViewData).TraceLimit.SetTestTrace(selectedLimitParam);
            
            base.Activated(view);
        }
        
        private void AddScalarLimitsDialogViewTable(IViewDataEx advViewData)
        {
            var scalarLimitsDialog = new EditScalarLimitsDialogViewModel(advViewData, this, ViewLocator.CreateChild("EditScalarLimitsDialog"), ServiceContext);
            AddChild(scalarLimitsDialog, true);

            var openEditMasksDialogCommand = new ActionValue("OpenEditScalarLimitsDialog");
            openEditMasksDialogCommand.LabelFunc = SoftpanelResources.Methods.EditScalarLimits;
            // The lambda opens the single dialog instance created above, so each open reuses the
            // same view model.
            openEditMasksDialogCommand.Action = () => NavigationService.OpenDialog(scalarLimitsDialog);

            AddValue(openEditMasksDialogCommand);
        }

        private IViewModel CreateEditTraceLimitsDialogViewModel(IViewDataEx viewData, Locator viewLocator, ServiceContext serviceContext)
        {            
            IViewModel editView = new EditTraceLimitsDialogViewModel(((LimitsViewData)viewData).TraceLimit, this, viewLocator.CreateChild("EditTraceLimitsDialog"), serviceContext);

            return editView;
        }

        #region Selected Trace Limit Entry
        private void AddSelectedTraceLimit(IViewDataEx viewData)
        {
            AddValue(new TransformedParamValue<IViewModel>(Data, "SelectedTraceLimitEntry", "SelectedLimit")
            {
                GetFunction = param =>
                {
                    IIntParameter selectedLimitParam = (IIntParameter)param;                    
                    // SelectedLimit is treated as 1-based: a value of 1 returns the panel at index
                    // 0.
                    return LimitPropertiesViewModels[selectedLimitParam.Value - 1];
                },
                SetFunction = (param, value) => { }
            });
        }

        private IViewModel CreateTraceLimitPropertyPanelViewModel(IViewDataEx viewData, int i)
        {
            return new TraceLimitPropertyPanelViewModel(((LimitsViewData)viewData).TraceLimit,  i, this, ViewLocator.CreateChild("Limit Properties" + i), ServiceContext);
        }
        #endregion

    }
}
