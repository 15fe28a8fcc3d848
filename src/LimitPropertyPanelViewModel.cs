/*
 * Panel for one limit's properties, chosen by index from LimitViewData.LimitPropertyCollection. It
 * adds an action that opens the edit-limit dialog and turns on the display of the selected limit.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Presentation;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(LimitPropertyPanelView))]
    class LimitPropertyPanelViewModel : SettingsPanelViewModelEx
    {
        private int _index;

        public LimitPropertyPanelViewModel(
            IViewDataEx viewData,
            int index,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // _index is stored before Initialize runs because Initialize reads it to pick the
            // collection entry.
            this._index = index;
            if (GetType() == typeof(LimitPropertyPanelViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            var xaxisActiveValue = ((LimitViewData)viewData).LimitPropertyCollection[_index];
            ValueUtils.AddValuesByName(this, xaxisActiveValue);

            this.Values.Add(new ActionValue("EditLimitForm")
                {
                    LabelFunc = SoftpanelResources.Methods.EditLimit,
                    Action = () =>
                    {
                        // The dialog opens only when the parent is a LimitsPanelViewModel that has
                        // a DialogViewModel; the display flag below is set either way.
                        var x = Parent as LimitsPanelViewModel;
                        if (x != null && x.DialogViewModel != null)
                        {
                            NavigationService.OpenDialog(x.DialogViewModel);
                        }

                        IBooleanParameterArray limitDisplay = Data.SafeGet<IBooleanParameterArray>("LimitDisplay");
                        // SelectedLimit is one-based while LimitDisplay is indexed from zero, so
                        // SelectedLimit 2 turns on LimitDisplay[1].
                        int selectedIndex = Data.SafeGet<IIntParameter>("SelectedLimit").Value - 1;
                        limitDisplay[selectedIndex].Value = true;
                    }
                });
        }
    }
}
