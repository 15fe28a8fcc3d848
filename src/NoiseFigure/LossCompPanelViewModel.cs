/*
 * The loss compensation settings panel. It adds its named view data values and then builds one
 * edit-loss-table dialog during setup. An "EditLossTable" action opens that same dialog instance
 * each time it runs. The dialog is also added as a child, and it shares the panel's view data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure {

    [ViewAttribute(typeof(LossCompPanelView))]
    internal class LossCompPanelViewModel : SettingsPanelViewModelEx {
        private EditLossTableDialogViewModel _editLossDlgViewModel;

        public LossCompPanelViewModel ( 
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext) 
            : base(viewData,parent,viewLocator,serviceContext)
        {
            if ( GetType() == typeof(LossCompPanelViewModel) ) {
                Initialize ( );
            }
        }

        protected void Initialize (  ) {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.LossComp;

            ValueUtils.AddValuesByName ( this, ViewData );

            // The dialog is built after the panel's values are added. It exists before the action
            // can ever run.
            AddEditLossTableDialog();
        }

        void AddEditLossTableDialog() {
            // The dialog is created once here rather than in the action, so every opening shows
            // the same instance and its state.
            _editLossDlgViewModel = new EditLossTableDialogViewModel ( ViewData, this, ViewLocator.CreateChild("EditLossTable"), ServiceContext );

            ActionValue actionValue = new ActionValue("EditLossTable");
            actionValue.LabelFunc = SoftpanelResources.Methods.EditLossTable;
            actionValue.Action = () => {
                // This opens the instance stored in the field and creates nothing new on each
                // press.
                NavigationService.OpenDialog ( _editLossDlgViewModel);
            };
            AddValue(actionValue);

            AddChild(_editLossDlgViewModel,true);
        }
    }
}
