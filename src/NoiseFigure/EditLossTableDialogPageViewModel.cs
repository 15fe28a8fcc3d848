/*
 * A dialog page that shows the results of a shared table editor, which it fetches from the view
 * data's misc items under "lossTableEditorResultManager". Initialize asks that manager to build
 * result view models, adds each one as a child, has the manager build view data for this page, and
 * finally adds the named view data values. The public properties only read named entries from
 * Values and cast them, so they depend on Initialize having run. A wrong entry type makes the cast
 * throw.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [ViewAttribute(typeof(EditLossTableDialogView))]
    internal class EditLossTableDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Stays null until Initialize reads it from the view data's misc items. The page does not
        /// create it.
        /// </summary>
        TableEditorResultManager _tableEditorResultManager;

        public ViewModelValue UpperResult {
            get {
                return (ViewModelValue)Values["UpperResult"];
            }
        }

        public ViewModelValue LowerResult {
            get {
                return (ViewModelValue)Values["LowerResult"];
            }
        }

        public ViewModelValue OneResult {
            get {
                return (ViewModelValue)Values["OneResult"];
            }
        }

        public ViewModelValue SettingsDisplay {
            get {
                return (ViewModelValue)Values["Settings"];
            }
        }

        public LocalBoolValue ShowOneResult {
            get {
                return (LocalBoolValue)Values["ShowOneResult"];
            }
        }

        public LocalBoolValue ShowTwoResults {
            get {
                return (LocalBoolValue)Values["ShowTwoResults"];
            }
        }

        public LocalValue<LocalDataTable> LossTable {
            get {
                return (LocalValue<LocalDataTable>)Values["SelectedLossTable"];
            }
        }

        public EditLossTableDialogPageViewModel (IViewDataEx viewData,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base (viewData, parent, viewLocator, serviceContext)
        {
            // Setup runs here only for this exact type. A derived class is left to call Initialize
            // itself, so the setup does not run from the base constructor.
            if ( GetType() == typeof(EditLossTableDialogPageViewModel) ) {
                Initialize();
            }
        }

        protected void Initialize() {
            base.Initialize();
            _tableEditorResultManager = (TableEditorResultManager)ViewData.ValuesInfo.MiscItems["lossTableEditorResultManager"];

            // Results must exist before the loop reads AllResults. Otherwise there would be no
            // children to add.
            _tableEditorResultManager.CreateResults(this, ViewLocator, ServiceContext);
            foreach (KeyValuePair<string, IViewModel> pair in _tableEditorResultManager.AllResults) {
                // The cast throws if the manager returns a result that is not a ResultViewModelEx.
                ResultViewModelEx resultModel = (ResultViewModelEx)pair.Value;
                AddChild(resultModel,true);
            }
            _tableEditorResultManager.CreateViewData(this);
            Name.GetFunction = SoftpanelResources.Methods.EditLossTable;
            // This runs after the manager's own view data step. The getters above look entries up
            // by name once this has run.
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
