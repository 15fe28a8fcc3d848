/*
 * Provides one table-editing dialog page that is reused with different view data: guard intervals,
 * time gaps and filter coefficients. Each time the page is activated, it refreshes the value named
 * Table so the shown rows reflect the current data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(EditGuardIntvlAndTimeGapsDialogView))]
    public class EditGuardIntvlAndTimeGapsDialogViewModel : DialogPageViewModelEx
    {
        public EditGuardIntvlAndTimeGapsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EditGuardIntvlAndTimeGapsDialogViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            // This is the only place in this class that fills Values, so the Table entry read in
            // Activated must come from the view data added here.
            ValueUtils.AddValuesByName(this, ViewData);
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // The cast throws if the Table value is not a LocalDataTable.
            var table = (LocalDataTable)Values["Table"];
            // The refresh runs after the base activation on every activation, not just the first,
            // so the table is reloaded each time the page is shown.
            table.Refresh();
        }
    }
}
