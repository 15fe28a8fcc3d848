/*
 * Overrides the two factory methods of the limits panel. The edit-limit dialog and each limit's
 * property panel are then built as their analog demod types, with this panel as parent.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(LimitsPanelView))]
    class ADemodLimitsPanelViewModel : LimitsPanelViewModel
    {
        public ADemodLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {

            // Only an exact ADemodLimitsPanelViewModel initializes here; a derived class must call
            // Initialize itself.
            if (this.GetType() == typeof(ADemodLimitsPanelViewModel))
            {
                Initialize();

            }
        }

        protected override IViewModel CreateEditLimitDialogViewModel(IViewDataEx viewData, Locator viewLocator,
            ServiceContext serviceContext)
        {
            // The dialog's locator is a child named EditLimitDialog of the locator passed in, not
            // of this panel's own ViewLocator.
            return new ADemodEditLimitDialogViewModel(viewData, this, viewLocator.CreateChild("EditLimitDialog"), serviceContext);
        }

        /// <summary>
        /// This creates a new limit line view model for AMD.
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="i"></param>
        protected override IViewModel CreateLimitPropertyPanelViewModel(IViewDataEx viewData, int i)
        {
            // Each index gets its own child locator; for example, index 2 gives "Limit Properties
            // 2".
            return new ADemodLimitPropertyPanelViewModel(viewData, i, this, this.ViewLocator.CreateChild("Limit Properties " + i), this.ServiceContext);
        }


    }
}
