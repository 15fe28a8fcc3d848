/*
 * Limits panel for EMI. On top of the base panel, it adds a limits table dialog as a child,
 * together with an action that opens it. It also supplies the EMI-specific view models that the
 * base asks for when it needs the edit-limit dialog or a per-limit property panel. Each factory
 * gives its child a locator named after its role, and property panels get the limit index
 * appended.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EmiLimitsPanelView))]
    class EmiLimitsPanelViewModel : LimitsPanelViewModel
    {
        /// <summary>
        /// Key of the action value that opens the limits table dialog.
        /// </summary>
        public const string LimitsTable = "LimitsTable";

        public EmiLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EmiLimitsPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddLimitsTable(ViewData, ViewLocator, ServiceContext);
        }

        protected override IViewModel CreateEditLimitDialogViewModel(IViewDataEx viewData, Locator viewLocator,
            ServiceContext serviceContext)
        {
            return new EmiEditLimitDialogViewModel(viewData, this, viewLocator.CreateChild("EditLimitDialog"), serviceContext);
        }

        protected override IViewModel CreateLimitPropertyPanelViewModel(IViewDataEx viewData, int i)
        {
            // The locator name carries the index, so index 2 gives "Limit Properties 2".
            return new EmiLimitPropertyPanelViewModel(viewData, i, this,
                ViewLocator.CreateChild("Limit Properties " + i), ServiceContext);
        }

        #region Limits Table Dialog

        private void AddLimitsTable(IViewDataEx viewData, Locator viewLocator, ServiceContext serviceContext)
        {
            // The dialog is created once here and every later use of the action opens this same
            // instance; its locator is named from the localized LimitsTable text.
            var limitsTableDialogViewModel = new EmiLimitsTableViewModel(viewData, this,
                viewLocator.CreateChild(SoftpanelResources.Methods.LimitsTable()), serviceContext);
            
            AddChild(limitsTableDialogViewModel);

            var openLimitsTableViewModelAction = new ActionValue(LimitsTable)
            {
                LabelFunc = SoftpanelResources.Methods.LimitsTable,
                Action = () => NavigationService.OpenDialog(limitsTableDialogViewModel)
            };

            AddValue(openLimitsTableViewModelAction);
        }

        #endregion Limits Table Dialog
    }
}
