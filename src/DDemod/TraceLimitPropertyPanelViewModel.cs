/*
 * Provides the property panel for one trace limit, chosen by the index passed in. Initialize takes
 * in the values of that entry of the view data's LimitPropertyCollection. It adds an action that
 * opens the parent panel's dialog and then calls the view data's x-units handler with
 * SelectedLimit, and it shows LimitTestTrace with a discrete range of 1 to 6.
 */
using System;
using System.Runtime.Serialization.Formatters;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(TraceLimitPropertyPanelView))]
    internal class TraceLimitPropertyPanelViewModel : SettingsPanelViewModelEx
    {
        #region Fields

        private int _index;

        #endregion Fields

        #region Constructors

        public TraceLimitPropertyPanelViewModel(IViewDataEx viewData, int index, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _index = index;

            // Runs only for this exact type; for a derived type the call is left out, so the
            // derived class chooses when Initialize runs.
            if (this.GetType() == typeof(TraceLimitPropertyPanelViewModel))
            {
                this.Initialize(viewData);
            }
        }

        #endregion Constructors

        #region Methods
        protected void Initialize(IViewDataEx viewData)        
        {
            base.Initialize();
            // Absorb all the values inside the property panel's ViewData into this viewmodel.
            ValueUtils.AddValuesByName(this, ((TraceLimitViewData)viewData).LimitPropertyCollection[_index], null, null);

            ViewValueCollection valueCol = this.Values;
            ActionValue editLimitFormFunctionValue = new ActionValue("EditLimitForm", null);
            editLimitFormFunctionValue.LabelFunc = SoftpanelResources.Methods.EditTraceLimit;
            editLimitFormFunctionValue.Action = () =>
            {
                // The dialog opens only when the parent is a LimitsPanelViewModel with a dialog
                // set; the x-units handler is called either way.
                LimitsPanelViewModel limitPanelVM = this.Parent as LimitsPanelViewModel;
                if (limitPanelVM != null && limitPanelVM.DialogViewModel != null)
                {
                    this.NavigationService.OpenDialog(limitPanelVM.DialogViewModel);
                }
                IIntParameter selectedLimit = this.Data.SafeGet<IIntParameter>("SelectedLimit");
                ((TraceLimitViewData)viewData).OnLimitXUnitsChanged(selectedLimit);
            };
            valueCol.Add(editLimitFormFunctionValue);

            // LimitTestTrace comes from the whole view data, not the indexed entry, and the cast
            // requires it to be a LocalIntValue.
            LocalIntValue limitTestTrace = (LocalIntValue)viewData["LimitTestTrace"];
            limitTestTrace.Range = new DoubleRange(1, 6, RangeOptions.Discrete);
            AddValue(limitTestTrace);
        }
        #endregion Methods
    }
}
