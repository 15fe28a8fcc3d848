/*
 * Builds the measurement-setup hardkey panel for this measurement by adding a settings panel and a
 * preferences dialog to the swept-analyzer base panel. When the runtime type is exactly this
 * class, the constructor runs Initialize, which adds the preferences child and wires the
 * "PreferencesDialog" action to open it. If the view data is not an FspMeasSetupViewData, the
 * constructor returns at that point. Otherwise it adds a settings panel bound to the "Scpilc
 * Settings" child of the view data and then calls DoConstruction. Both children look up that child
 * key, which FspMeasSetupViewData registers.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Fsp
{
    public class FspMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public FspMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check keeps Initialize from running here when a subclass is being
            // built.
            if (this.GetType() == typeof(FspMeasSetupHardkeyPanelViewModel))
                Initialize();

            var view = viewData as FspMeasSetupViewData;
            if (view == null)
                return;

            // The key passed to GetChild must match the one FspMeasSetupViewData uses in AddChild.
            AddChild(new FspSettingsPanelViewModel(view.GetChild("Scpilc Settings"),
                                                   this,
                                                   ViewLocator.CreateChild("Scpilc Settings"),
                                                   ServiceContext));
            // ConstructionWrapper is overridden below to do nothing, and DoConstruction is called
            // here only after the settings child has been added.
            DoConstruction(viewData);
        }

        protected override void ConstructionWrapper(IViewDataEx viewData)
        {
        }

        protected void Initialize()
        {
            base.Initialize();

            var measSetupView = ViewData as FspMeasSetupViewData;
            // This view model reads the same "Scpilc Settings" view data as the settings panel but
            // gets its own "Preferences" locator.
            var preferencesVM = new PreferencesViewModel(
                measSetupView.GetChild("Scpilc Settings"), this, ViewLocator.CreateChild("Preferences"), ServiceContext);
            AddChild(preferencesVM);

            var preferenceAction = (ActionValue)ViewData["PreferencesDialog"];
            // An action that is already set is left alone, so the one assigned first is kept; the
            // lambda captures preferencesVM, so every invocation opens that same instance.
            if (preferenceAction.Action == null)
                preferenceAction.Action = () => NavigationService.OpenDialog(preferencesVM);
        }
    }
}
