/*
 * Builds the measurement standard panel. It adds the values the view data supplies by name, plus
 * an action value that opens a preset-to-standard dialog through the navigation service. That
 * dialog is a generic wrapper over CustomOfdmStandard and is given a factory for the inner presets
 * dialog. It is created once, added as a child, and captured by the action.
 */
using System;
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(Xsa.Presentation.DDemod.MeasStdPanelView))]
    public class MeasStdPanelViewModel : SettingsPanelViewModelEx
    {
        public MeasStdPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the base Initialize is called here, and only for this exact type.
            if (GetType() == typeof(MeasStdPanelViewModel))
            {
                Initialize();
            }

            // These two steps run outside the type check, so they also run when a subclass is
            // being constructed. They run before that subclass's constructor body.
            ValueUtils.AddValuesByName(this, viewData);

            AddPresetToStdDialog();
        }

        private void AddPresetToStdDialog()
        {
            // The factory builds a presets dialog with an empty list of CustomOfdmStandard values.
            // The wrapper receives the factory instead of a ready-made instance.
            Func<VmaOfdmMeasStdPresetsDialogViewModel> func = () => 
                new VmaOfdmMeasStdPresetsDialogViewModel(Enumerable.Empty<CustomOfdmStandard>());
            // The wrapper gets the whole panel ViewData and a child locator named
            // RadioStandardPresetsDialog.
            var presetToStdDialog = new VmaMeasStdPresetsDialogViewModelWrapper<CustomOfdmStandard>(ViewData, this,
                ViewLocator.CreateChild("RadioStandardPresetsDialog"), ServiceContext, func);

            // The wrapper is added as a child before the action that opens it is registered.
            AddChild(presetToStdDialog);
            var value = new ActionValue("PresetToStdDialog")
            {
                LabelFunc = SoftpanelResources.Methods.PresetToStandardTitle,
                Action = () => NavigationService.OpenDialog(presetToStdDialog)
            };
            AddValue(value);
        }
    }
}
