/*
 * Builds the measure settings panel for the frequency scan. It adds a button that opens a
 * measure-at-marker configuration dialog, a remeasure-type selector, and a button that opens a
 * detectors dialog, then sets the panel caption. Both dialogs are created once in Initialize and
 * registered as children, and each button's action opens that same instance.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.Emi;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    /// <summary>
    /// This class defines the view model class for the frequency scan measurement settings panel.
    /// </summary>
    [View(typeof(FscMeasurePanelView))]
    public class FscMeasurePanelViewModel : SettingsPanelViewModelEx
    {
        public FscMeasurePanelViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type. A derived panel skips this call and
            // is left to call Initialize itself once its own constructor has done its work.
            if (this.GetType() == typeof(FscMeasurePanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            //measure
            var measureAtMarkerConfigDialog = new FscMeasureAtMarkerConfigViewModel(ViewData.Data, this, ViewLocator.CreateChild("Measure Config"), ServiceContext);
            this.AddChild(measureAtMarkerConfigDialog);
            // The lambda captures the dialog created above, so every press reopens the same view
            // model instead of building a new one.
            var button = new ActionValue("MeasureAtMarkerConfig")
            {
                LabelFunc = SoftpanelResources.Methods.MeasureConfig,
                Action = () => NavigationService.OpenDialog(measureAtMarkerConfigDialog)
            };
            AddValue(button);
            var remeasType = new EnumParamValue(this.Data, NameStrings.RemeasureType) { LabelFunc = SoftpanelResources.Methods.RemeasureType };
            AddValue(remeasType);

            // detectors
            var detectors = new DetectorsViewModel(ViewData, this, ViewLocator.CreateChild("Detectors"), ServiceContext, true);
            button = new ActionValue("Detectors")
            {
                LabelFunc = SoftpanelResources.Methods.Detectors,
                Action = () => NavigationService.OpenDialog(detectors)
            };
            AddValue(button);
            this.AddChild(detectors);

            this.Name.GetFunction = SoftpanelResources.Methods.MeasureCaps;
        }
    }
}
