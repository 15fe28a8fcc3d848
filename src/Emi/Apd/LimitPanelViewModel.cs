/*
 * Settings panel for limits that adds its values by name plus an action that prepares and opens
 * the edit-limit dialog. The dialog view model is built once in Initialize, and that same instance
 * is opened on every invocation.
 */
using System;
using Xsa.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    [View(typeof(LimitPanelView))]
    public class LimitPanelViewModel : SettingsPanelViewModelEx
    {
        #region Constructor
        public LimitPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(LimitPanelViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);


            var _editLimit = new EditLimitDialogViewModel(this.ViewData
                , this, this.ViewLocator.CreateChild("EditLimitDialog"), this.ServiceContext);
            this.AddChild(_editLimit, true);
            var action = new ActionValue("LimitEditor", null);
            action.LabelFunc = SoftpanelResources.Methods.EditLimit;
            action.Action = () =>
                {
                    // Subtracting one turns SelectedLimit into an index into the display array;
                    // for example, a value of 2 reads limitDisplay[1].
                    var selected = (Data.SafeGet<IIntParameter>("SelectedLimit").Value) - 1;
                    var limitDisplay = Data.SafeGet<IBooleanParameterArray>("LimitDisplay");

                    // Before the dialog opens, the selected limit's display and the limit test are
                    // each switched on. Each is written only if it is currently off.
                    if (limitDisplay[selected].Value == false)
                        limitDisplay[selected].Value = true;

                    var limitTest = Data.SafeGet<IBooleanParameter>("LimitTest");
                    if (limitTest.Value == false)
                    {
                        limitTest.Value = true;
                    }
                    NavigationService.OpenDialog(_editLimit);
                };
            this.AddValue(action);

        }
        #endregion
    }
}
