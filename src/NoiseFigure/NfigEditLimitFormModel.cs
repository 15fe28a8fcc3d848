/*
 * A limit-editing form built on the same pattern as the loss-table page. It fetches a table editor
 * manager from the view data's misc items, here under "limitTableEditorResultManager". It has the
 * manager build result view models, adds each one as a child, and then has the manager build view
 * data for this form. This class adds no values itself, so the getters rely on entries placed by
 * the base setup or the manager. The getters also cast, so a wrong entry type throws. Unlike the
 * loss-table page, it does not set a name or add values by name here.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure {
    [ViewAttribute(typeof(NfigEditLimitFormView))]
    internal class NfigEditLimitFormModel : EditLimitFormModelBase {
        /// <summary>
        /// Stays null until Initialize reads it from the view data.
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

        public NfigEditLimitFormModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {

            if (GetType() == typeof(NfigEditLimitFormModel)) {
                Initialize();
            }
        }

        protected void Initialize() {
            base.Initialize();
            _tableEditorResultManager = (TableEditorResultManager)ViewData.ValuesInfo.MiscItems["limitTableEditorResultManager"];

            // Results are created before the loop so AllResults is filled when it is read.
            _tableEditorResultManager.CreateResults(this, ViewLocator, ServiceContext);
            foreach (KeyValuePair<string, IViewModel> pair in _tableEditorResultManager.AllResults) {
                // The cast throws if any result is not a ResultViewModelEx.
                ResultViewModelEx resultModel = (ResultViewModelEx)pair.Value;
                AddChild(resultModel,true);
            }
            // This runs after every result has been added as a child.
            _tableEditorResultManager.CreateViewData(this);
        }
    }
}
